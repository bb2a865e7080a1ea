// Stand-in for UnityEngine's LightShadows (Unity is not here).
namespace UnityEngine
{
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
}
