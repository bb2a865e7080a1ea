using UnityEngine;

namespace Survival.Interface.Game.NewItem
{
    /// <summary>
    /// Column of "new item" rows (PanelNewItemSlotTemplate).
    /// </summary>
    public class PanelNewItem : MonoBehaviour
    {
        /// <summary>
        /// How many rows are on their way up; each row adds one while it shows.
        /// </summary>
        public int showingItem;
    }
}
