using System.Collections.Generic;
using UnityEngine;

namespace Survival.Interface.Game.Shop
{
    /// <summary>
    /// Pages of the currency-pack panel: owns the slots and shows the templates of one page in
    /// them.
    /// </summary>
    public class ShopPageScroller : MonoBehaviour
    {
        [HideInInspector]
        public ShopItemType _itemType;

        // Slot copied for each place on a page; the copies go under Content.
        public PanelShopSlotTemplate SlotTemplate;
        public RectTransform Content;
        public int SlotsPerPage = 6;

        private readonly List<PanelShopSlotTemplate> _slots = new List<PanelShopSlotTemplate>();
        private List<ShopTemplate> _items = new List<ShopTemplate>();
        private int _page;

        /// <summary>
        /// Builds the slots of a page from SlotTemplate (called once from SceneOption.Awake).
        /// </summary>
        public void InitializePage()
        {
            if (_slots.Count > 0)
            {
                return;
            }
            var gold = SceneOption.instance.panelShop.shopGold;
            SlotTemplate.gameObject.SetActive(false);
            for (int i = 0; i < SlotsPerPage; i++)
            {
                GameObject slotObject = Instantiate(SlotTemplate.gameObject);
                slotObject.name = "Item_" + i;
                slotObject.transform.SetParent(Content);
                slotObject.transform.localScale = Vector3.one;
                PanelShopSlotTemplate slot = slotObject.GetComponent<PanelShopSlotTemplate>();
                slot.panelShop = gold;
                _slots.Add(slot);
            }
        }

        public void SetItems(List<ShopTemplate> items, ShopItemType itemType)
        {
            _items = items ?? new List<ShopTemplate>();
            _itemType = itemType;
            _page = 0;
        }

        /// <summary>
        /// Shows page number page (clamped) of the templates; unused slots are hidden.
        /// </summary>
        public void ShowPage(int page)
        {
            int pages = Mathf.Max(1, (_items.Count + SlotsPerPage - 1) / SlotsPerPage);
            _page = Mathf.Clamp(page, 0, pages - 1);
            for (int i = 0; i < _slots.Count; i++)
            {
                int index = _page * SlotsPerPage + i;
                if (index < _items.Count)
                {
                    _slots[i].SetTemplate(_items[index]);
                }
                else
                {
                    _slots[i].Hide();
                }
            }
        }

        public void HidePage()
        {
            foreach (var slot in _slots)
            {
                slot.Hide();
            }
        }

        /// <summary>
        /// Rebinds the shown page, so prices, timers and purchased states are current.
        /// </summary>
        public void UpdateShopSlotTemplate()
        {
            if (gameObject.activeInHierarchy)
            {
                ShowPage(_page);
            }
        }
    }
}
