// Stand-in for UnityEngine.UI's LayoutGroup (Unity is not here).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // No layout pass runs here: a group only holds its settings.
    public abstract class LayoutGroup : UIBehaviour
    {
    }
}
