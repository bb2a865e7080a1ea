// Stand-in for UnityEngine's RuntimeAnimatorController (Unity is not here).
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }
}
