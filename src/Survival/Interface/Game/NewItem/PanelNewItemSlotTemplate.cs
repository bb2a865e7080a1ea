/*
 * Shows a slot that announces an item or currency change and animates it into place before hiding
 * it. The Set methods fill in the icon and count, and all of them except SetDelete then call Show.
 * Show stacks the slot, tweens it to the top and deactivates it when the tween ends. The shared
 * counter panelNewItem.showingItem tracks how many slots are still moving.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

namespace Survival.Interface.Game.NewItem
{
    public class PanelNewItemSlotTemplate : SlotTemplate
    {



        public PanelNewItem panelNewItem;
        private const float DELAY_TIME = 0.2f;
        private const float ONE_POS_SPEED = 0.35f;
        public GameObject imgDelete;
        private RectTransform _rect;

        /// <summary>
        /// Food items use the sprite the food panel currently shows instead of the item's own icon.
        /// </summary>
        public void SetUpdateCount(PlayerItemsTemplate item,int delta)
        {
            if (item == null || item.itemInfo == null)
            {
                return;
            }

            if (item.itemInfo.type==WeaponType.Food)
            {
                SetSprite(PanelFood.instance.imgCurrentFood.sprite);
            }
            else
            {
                SetSprite(item.itemInfo.GetIcon());
            }

            SetCount(delta);
            imgDelete.SetActive(false);
            Show();
        }


        /// <summary>
        /// Does not call Show, so the slot only changes how it looks.
        /// </summary>
        public void SetDelete(PlayerItemsTemplate item)
        {
            if (item == null || item.itemInfo == null)
            {
                return;
            }
            SetSprite(item.itemInfo.GetIcon());
            SetCount(false);
            imgDelete.SetActive(true);
        }




        public void SetCurrency(Currency currency, int delta)
        {
            SetSprite(MyLoad.GetIcon(currency));
            // The delta is negated before it is displayed.
            SetCount(-delta);
            imgDelete.SetActive(false);
            Show();
        }




        IEnumerator SetDelayTime()
        {
            yield return new WaitForSeconds(1);
            
            Show();
        }

        /// <summary>
        /// After SetAsFirstSibling this slot is child 0, so it starts 112 units below child 1. With
        /// two or fewer children it starts at -28 - 112 × showingItem, e.g. -140 when showingItem
        /// is 1. After a 0.2 s pause it rises to -28 over 0.35 s per sibling, e.g. 0.7 s with three
        /// children.
        /// </summary>
        public override void Show()
        {
            panelNewItem.showingItem += 1;
            transform.SetAsFirstSibling();
            gameObject.SetActive(true);

            //调整位置的值
            if (panelNewItem.transform.childCount > 2)
            {
                float yPosition = panelNewItem.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition.y;
               _rect.anchoredPosition = new Vector2(30, yPosition - 112f);
            Debug.Log("this._rect.anchoredPosition.y============="+_rect.anchoredPosition.y);
            }
            else
            {
                _rect.anchoredPosition = new Vector2(30, -28 - 56f * panelNewItem.showingItem * 2);
            Debug.Log("this._rect.anchoredPosition+++++++++++++++++.y" + _rect.anchoredPosition.y);
            }


            Sequence seq = DOTween.Sequence();
            seq.AppendInterval(DELAY_TIME);
            seq.Append(_rect.DOAnchorPosY(-28, (transform.parent.childCount - 1) * ONE_POS_SPEED, false)).
                OnComplete(() =>
                {
                    gameObject.SetActive(false);
                    panelNewItem.showingItem -= 1;
                });

        }
        void Awake()
        {
            // Show reads _rect, so it must not run before Awake.
            _rect = GetComponent<RectTransform>();
        }
        void HideInvoke()
        {

        }
        /// <summary>
        /// Slots disappear only through the completion callback in Show.
        /// </summary>
        public override void Hide() { }





    }


}
