using UnityEngine;

namespace Survival.Interface.Game.NewItem
{
    /// <summary>
    /// Column of "new item" rows (PanelNewItemSlotTemplate): each change of the inventory slides up
    /// a row with the item's icon and the count gained or lost, or the removal mark.
    /// </summary>
    public class PanelNewItem : MonoBehaviour
    {
        /// <summary>
        /// How many rows are on their way up; each row adds one while it shows.
        /// </summary>
        public int showingItem;

        /// <summary>
        /// The hidden row in the column that the shown rows are copied from.
        /// </summary>
        public PanelNewItemSlotTemplate template;

        private void OnEnable()
        {
            Events.instance.AddListener<EventItemUpdateCount>(ItemUpdateCountListener);
            Events.instance.AddListener<EventItemDelete>(ItemDeleteListener);
        }

        private void OnDisable()
        {
            Events.instance.RemoveListener<EventItemUpdateCount>(ItemUpdateCountListener);
            Events.instance.RemoveListener<EventItemDelete>(ItemDeleteListener);
        }

        private void ItemUpdateCountListener(EventItemUpdateCount arg)
        {
            GetRow().SetUpdateCount(arg.item, arg.delta);
        }

        private void ItemDeleteListener(EventItemDelete arg)
        {
            PanelNewItemSlotTemplate row = GetRow();
            row.SetDelete(arg.item);
            row.Show();
        }

        // A row that has ended its slide, else a new copy of the template.
        private PanelNewItemSlotTemplate GetRow()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                PanelNewItemSlotTemplate row = transform.GetChild(i).GetComponent<PanelNewItemSlotTemplate>();
                if (row != null && row != template && !row.gameObject.activeSelf)
                    return row;
            }
            PanelNewItemSlotTemplate copy = Instantiate(template, transform);
            copy.panelNewItem = this;
            return copy;
        }
    }
}
