// Stand-in for UnityEngine's MeshRenderer (Unity is not here).
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
