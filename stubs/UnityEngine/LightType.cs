// Stand-in for UnityEngine's LightType (Unity is not here).
namespace UnityEngine
{
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
}
