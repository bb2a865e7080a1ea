// Stand-in for UnityEngine.UI's MaskableGraphic (Unity is not here).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
