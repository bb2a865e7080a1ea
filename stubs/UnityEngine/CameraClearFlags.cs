// Stand-in for UnityEngine's CameraClearFlags (Unity is not here).
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
}
