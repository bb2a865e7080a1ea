using UnityEngine;

namespace Survival.Interface.Game.AfterResurrect
{
    /// <summary>
    /// Notice after a hard-mode resurrection, which cost the pet and the unequipped items.
    /// </summary>
    public class PanelAfterResurrect : MonoBehaviour
    {
        public void Show()
        {
            gameObject.SetActive(true);
        }
    }
}
