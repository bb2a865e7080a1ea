/*
 * Drives one reusable shop slot. SetTemplate binds a ShopTemplate to the slot's widgets. It picks
 * the item view (a sprite or a rendered pet model), shows a bonus ribbon from the active category
 * sale, and sets the price display by currency. It then calls CheckActive, which applies
 * purchase-state rules such as cooldown timers and owned items. ClickItem spends gold or
 * sapphires, passes real-money buys to the panel, or plays a rewarded video and records the
 * purchase. SetBtn and FadeSlot keep the enabled state and alpha in step through _isActive.
 * SwitchWithAnimation and HideAnimation slide the slot and return it to the position StartPosition
 * captures once.
 */
using System;
using System.Linq;
using System.Text;
using DG.Tweening;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;
using Survival.Save;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    public class PanelShopSlotTemplate : MonoBehaviour
    {
        /// <summary>
        /// Used only by ClickItem for real-money purchases, and only when it is assigned.
        /// </summary>
        public PanelShopGold panelShop;
        public Button itemIconTemplateButton;

        public Text textCurrencyAdd;
        public Text textCost;

        public Image imgCost;
        public Image imgItem;
        public Image imgCurrency;

        public RawImage RawImageItem;

        public GameObject BonusRibbon;
        public Text BonusText;

        public Text TimerText;
        public Text FreeText;
        public Text DescriptionText;

        /// <summary>
        /// Null until the first SetTemplate call. CheckActive returns early while it is null, so
        /// calling CheckActive on an unbound slot does nothing.
        /// </summary>
        private ShopTemplate template;
        
        //уникальные для слота данные
        private Button thisBtn;

        /// <summary>
        /// Indexed by template ribbon minus one: ribbon 0 means no highlight, ribbon 1 lights
        /// element 0, ribbon 2 lights element 1.
        /// </summary>
        public GameObject[] bestPurchase;

        public Sprite GroundBack, CloudsBack;
        /// <summary>
        /// Holds the value of the last SetBtn call. SwitchWithAnimation reads it after rebinding to
        /// decide whether to fade back to full alpha.
        /// </summary>
        private bool _isActive = true;
        /// <summary>
        /// Layout position captured once by StartPosition. Both animations snap the slot back to it
        /// so repeated slides never drift.
        /// </summary>
        private Vector3 _position = Vector3.zero;
        /// <summary>
        /// Holds at most one live countdown subscription, because CheckActive clears it before
        /// subscribing and UpdateTimer clears it when time runs out.
        /// </summary>
        private readonly CompositeDisposable _timerDispose = new CompositeDisposable();
        /// <summary>
        /// Holds HideAnimation's delayed position reset. Both animations clear it, so a reset left
        /// from an earlier hide cannot fire during a later switch.
        /// </summary>
        private readonly CompositeDisposable _disposable = new CompositeDisposable();
        private LayoutElement _layoutElement;
        private PetUIModel _animalGameObject;
        private bool _isInit;
        public GameObject panelSnuck;

        
        /// <summary>
        /// Проверяет наличие акции для заступа 
        /// </summary>
        private bool CheckBonus(ShopCategory cat, out CategoryBonusSaleParams pars)
        {
            // The cast succeeds only when the active sale is a category bonus sale. Any other sale
            // type yields false with a null parameter.
            if (CastHelper.Cast(SalesChecker.Instance.CurrentSale.ActiveSale, out CategoryBonusSale catBon))
            {
                var categoryBonusSaleParamses = catBon.CategoriesSale.AsEnumerable()
                    .Where(q => q.SaleCategory == cat);
                if (categoryBonusSaleParamses.Any())
                {
                    // If several sale entries share the category, only the first one counts.
                    pars = categoryBonusSaleParamses.ToList()[0];
                    return true;
                }
            }

            pars = null;
            return false;
        }

        #region Инициализация Слота

        public void SetTemplate(ShopTemplate newTemplate)
        {
            // Assigned before SetView because SetView's icon branch reads this field, not its
            // parameter.
            template = newTemplate;

            gameObject.SetActive(true);
            // Slots are reused across templates, so every optional widget is reset here and each
            // switch branch below re-enables only what it needs.
            BonusRibbon.SetActive(false);
            itemIconTemplateButton.interactable = true;
            SetView(newTemplate);
            // The raw name is the default label. The SPECIAL branch below replaces it with the
            // localized text.
            textCurrencyAdd.text = template.properties.name; //Надписи
            imgCurrency.gameObject.SetActive(true);
            panelSnuck.gameObject.SetActive(false);
            //Отключаем все ретушь для предложений
            Array.ForEach(bestPurchase, r => r.SetActive(false));


            if (newTemplate.ribbon != 0)
            {
                bestPurchase[newTemplate.ribbon - 1].SetActive(true);
            }

            switch (newTemplate.type)
            {
                //Продаем золото, за кристаллы
                case ShopItemType.GOLD:
                    imgCurrency.sprite = MyLoad.GetIcon(global::Currency.GOLD);
                    SetTimerActive(false);
                    if (CheckBonus(ShopCategory.GOLD, out var goldBonus))
                    {
                        BonusRibbon.SetActive(true);
                        // The ribbon shows only the extra amount on the first money entry, rounded
                        // down. For example, coefficient 1.5 on 1000 gives +500, and coefficient
                        // 1.25 on 90 gives 22.5, shown as +22.
                        BonusText.text =
                            "+" +
                            Mathf.FloorToInt((goldBonus.SaleQuantityCoef - 1f) * newTemplate.money[0].amount);
                    }

                    break;
                //Продаем кристаллы, за реал
                case ShopItemType.SAPPHIRE:
                    imgCurrency.sprite = MyLoad.GetIcon(global::Currency.SAPPHIRE);
                    SetTimerActive(false);
                    if (CheckBonus(ShopCategory.SAPPHIRE, out var sapphireBonus))
                    {
                        BonusRibbon.SetActive(true);
                        BonusText.text =
                            "+" + Mathf.FloorToInt((sapphireBonus.SaleQuantityCoef - 1f) * newTemplate.money[0].amount);
                    }

                    break;
                //Предложения
                case ShopItemType.SPECIAL:
                    textCurrencyAdd.text = Localization.GetText(template.properties.name); //Надписи
                    imgCurrency.gameObject.SetActive(false);
                    SetTimerActive(false);
                    break;
            }

            // The button state set here can still be overridden by CheckActive at the end.
            // ANCILLARY and SNUCK leave the cost text and button as they were, and any other
            // currency throws.
            switch (template.currency)
            {
                //купить за золото
                case global::Currency.GOLD:
                    SetBtn(true);
                    imgCost.gameObject.SetActive(true);//Стоимость
                    textCost.text = template.cost.ToString();
                    imgCost.sprite = MyLoad.GetIcon(global::Currency.GOLD);
                    break;
                //Купить за кристаллы
                case global::Currency.SAPPHIRE:
                    SetBtn(true);
                    imgCost.gameObject.SetActive(true);//Стоимость
                    textCost.text = template.cost.ToString();
                    imgCost.sprite = MyLoad.GetIcon(global::Currency.SAPPHIRE);
                    break;
                //купить за реальные деньги
                case global::Currency.REAL:
                    imgCost.gameObject.SetActive(false);
                    // A real-money price needs an initialized store product. Otherwise the slot
                    // shows a not-working text and disables the button.
                    if (MyIAP.instance.GetProductIsInit(template.name))
                    {
                        textCost.text = MyIAP.instance.GetLocalizedPriceString(template.name);
                        SetBtn(true);
                    }
                    else
                    {
                        textCost.text = Localization.GetText("#ShopNotWork");
                        SetBtn(false);
                    }

                    break;
                //просмотр рекламы
                case global::Currency.ADS:
                    imgCost.gameObject.SetActive(true);
                    imgCost.sprite = MyLoad.GetIcon(global::Currency.ADS);

                    if (template.currency == global::Currency.ADS)
                    {
                        textCost.text = Localization.GetText("#Free");
                        SetBtn(true);
                    }
                    break;
                case global::Currency.ANCILLARY:
                    break;
                case global::Currency.SNUCK:
                    panelSnuck.gameObject.SetActive(true);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The description panel shows only when the description key differs from the empty
            // string.
            if (template.properties.text != String.Empty)
            {
                DescriptionText.text = Localization.GetText(template.properties.text);
                DescriptionText.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                DescriptionText.transform.parent.gameObject.SetActive(false);
            }

            // Runs last so purchase rules win over the currency setup. For example, a TIMER slot
            // in cooldown is disabled even though its currency branch enabled it.
            CheckActive();
        }

        void Start()
        {
            _layoutElement = gameObject.AddComponent<LayoutElement>();
        }

        void OnDestroy()
        {
            _timerDispose.Dispose();
            _disposable.Dispose();
        }

        /// <summary>
        /// Takes the slot out of layout control. It records the position first, then reassigns it
        /// after ignoreLayout is set, so the slot stays where the layout placed it and tweens can
        /// move it freely.
        /// </summary>
        public void StartPosition()
        {
            _layoutElement = gameObject.AddComponent<LayoutElement>();
            _layoutElement.CalculateLayoutInputHorizontal();
            _position = transform.position;
            _layoutElement.ignoreLayout = true;
            transform.position = _position;
        }

        private void SetView(ShopTemplate newTemplate)
        {
            switch (newTemplate.properties.view)
            {
                // Hides the model frame. The sprite image shows only when the template actually
                // provides an icon.
                case TypeView.ICON:
                    RawImageItem.transform.parent.gameObject.SetActive(false);
                    RawImageItem.gameObject.SetActive(false);
                    imgItem.sprite = template.GetShopIcon();
                    imgItem.gameObject.SetActive(imgItem.sprite != null);
                    break;
                case TypeView.MODEL:
                    imgItem.gameObject.SetActive(false);
                    RawImageItem.transform.parent.gameObject.SetActive(true);
                    var image = RawImageItem.transform.parent.GetComponent<Image>();
                    // The template with exactly this name gets the clouds background. Every other
                    // model gets the ground background.
                    if (newTemplate.name == "dino_pteranodon")
                    {
                        image.sprite = CloudsBack;
                    }
                    else
                    {
                        image.sprite = GroundBack;
                    }
                    RawImageItem.gameObject.SetActive(true);
                    CreateModel(newTemplate);
                    break;
            }
        }

        private void CreateModel(ShopTemplate newTemplate)
        {
            // Models are cached on the shop panel by template name, so slots showing the same
            // template reuse one PetUIModel instead of loading it again.
            var npcPrefabs = SceneOption.instance.panelShop.NpcPrefabs;
            var model = npcPrefabs.Find(x => x.Template.name == newTemplate.name);
            if (model != null)
            {
                _animalGameObject = model;
                model.Show(rawImage: RawImageItem);
            }
            else
            {
                Debug.Log(newTemplate.properties.icon);
                // The prefab path is icon plus "Shop" plus the scene quality prefix. On low
                // quality, a missing prefixed prefab falls back to the unprefixed name. If neither
                // exists, nothing is shown and the previous model reference stays.
                var npcShop = newTemplate.properties.icon + "Shop" + QualityManager.prefixScene;
                var obj = Resources.Load("prefab/NPC_UI/" + npcShop) as GameObject;
                if (QualityManager.isLow && obj == null)
                {
                    obj = Resources.Load("prefab/NPC_UI/" + newTemplate.properties.icon + "Shop") as GameObject;
                }

                if (obj != null)
                {
                    model = new PetUIModel();
                    // The new model receives the cache count as its index and is then appended, so
                    // each created model gets the next sequential index.
                    model.Create(newTemplate, obj, SceneOption.instance.panelShop.NpcPrefabs.Count);
                    model.Show(rawImage: RawImageItem);
        
                    _animalGameObject = model;
                    SceneOption.instance.panelShop.NpcPrefabs.Add(model);
                }
            }
        }

        #endregion

        /// <summary>
        /// Проверяет состояния покупки слота
        /// </summary>
        public void CheckActive()
        {
            if (template == null)
            {
                return;
            }

            // Looks up the saved purchase record by template name. A null result means the item
            // has never been bought.
            PurchaseTemplate purchase = ParseObjects.instance.PurchasesSave.Items.FirstOrDefault(itm => itm.name == template.name);

            switch (template.conduct)
            {
                case Conduct.STATIC:
                    break;
                case Conduct.TIMER:
                    Debug.Log(purchase);
                    if (purchase == null)
                    {
                        SetBtn(true);
                        SetTimerActive(false);
                    }
                    else
                    {
                        var currentDate = MyNetworkTime.Instance.GetTimeUTC();
                        // Cooldown ends purchase time plus template.time minutes, compared against
                        // network UTC. For example, bought at 10:00 with time 30 and checked at
                        // 10:12, the slot stays locked and a one-second ticker counts down to
                        // 10:30.
                        if (purchase.dateTime.AddMinutes(template.time) > currentDate)
                        {
                            SetBtn(false);
                            SetTimerActive(true);
                            // Clearing first prevents repeated CheckActive calls from stacking
                            // several tickers. The scheduler ignores time scale, so the countdown
                            // keeps running while the game is paused.
                            _timerDispose.Clear();
                            Observable
                                .Interval(TimeSpan.FromSeconds(1), Scheduler.MainThreadIgnoreTimeScale)
                                .Subscribe(x => UpdateTimer(purchase))
                                .AddTo(_timerDispose);
                        }
                        else
                        {
                            SetBtn(true);
                            SetTimerActive(false);
                        }
                    }

                    break;
                case Conduct.INVENTORY:
                    // Hides the whole slot when the player already owns any of the listed items.
                    gameObject.SetActive(!HasItem());
                    SetTimerActive(false);
                    break;
                case Conduct.PURCHASED:
                    // Marks the slot purchased only while IsSpeсialActive holds. Otherwise the
                    // currency setup from SetTemplate stays in place.
                    if (template.IsSpeсialActive())
                    {
                        textCost.text = Localization.instance.getTextByKey("#Purchased");
                        itemIconTemplateButton.interactable = false;
                    }
                    break;
                case Conduct.DINO:
                    // Leaves the slot visible while no listed pet is tamed. Once any pet is tamed,
                    // it shows the purchased text and disables the icon button.
                    if (!HasDino())
                    {
                        gameObject.SetActive(true);
                    }
                    else
                    {
                        textCost.text = Localization.instance.getTextByKey("#Purchased");
                        itemIconTemplateButton.interactable = false;
                    }

                    SetTimerActive(false);
                    break;
                default:
                    SetTimerActive(false);
                    break;
            }
        }

        private void SetTimerActive(bool active)
        {
            // Toggles the timer's parent panel rather than the text itself. It also refreshes
            // FreeText with the key "#Free" plus the type name, for example "#FreeGOLD".
            TimerText.gameObject.SetActive(true);
            TimerText.transform.parent.gameObject.SetActive(active);
            FreeText.text = Localization.GetText("#Free" + template.type);
        }

        private bool HasDino()
        {
            // Returns true as soon as any listed pet is tamed. An empty list gives false.
            foreach (var item in template.pet)
            {
                if (MyPlayer.instance.petCollection.isTame(item.name))
                {
                    return true;
                }
            }

            return false;
        }

        private bool HasItem()
        {
            // Returns true as soon as any listed item is in the player's inventory. An empty list
            // gives false.
            foreach (var item in template.items)
            {
                if (MyPlayer.instance.items.GetItemWithName(item.name) != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Обновляет таймер у слота
        /// </summary>
        private void UpdateTimer(PurchaseTemplate purchaseTemplate)
        {
            // Remaining time is recomputed from network time on every tick rather than
            // decremented. When less than one second is left, the ticker stops and CheckActive
            // runs again, which re-enables the slot.
            DateTime target = purchaseTemplate.dateTime.AddMinutes(template.time);
            DateTime currentDate = MyNetworkTime.Instance.GetTimeUTC();
            TimeSpan timeSpan = target - currentDate;
            if (timeSpan.TotalSeconds < 1)
            {
                _timerDispose.Clear();
                CheckActive();
            }
            else
            {
                TimerText.text = TimerFormat(timeSpan);
            }
        }

        public static string TimerFormat(TimeSpan span)
        {
            var builder = new StringBuilder();
            // Days are folded into hours and no part is zero-padded. For example, 1 day 2 h 5 m 7
            // s gives "26:5:7", 3 m 9 s gives "3:9", 45 s gives "45", and 1 h 0 m 4 s gives
            // "1:0:4".
            var hours = span.Days * 24 + span.Hours;
            if (hours > 0)
            {
                builder.Append(hours);
                builder.Append(':');
            }

            if (span.Minutes > 0 || hours > 0)
            {
                builder.Append(span.Minutes);
                builder.Append(':');
            }

            builder.Append(span.Seconds);
            return builder.ToString();
        }

        /// <summary>
        /// Прячет слот
        /// </summary>
        public void Hide()
        {
            // Clears the sprite so a reused slot cannot briefly show the previous icon.
            imgItem.sprite = null;
            gameObject.SetActive(false);
        }


        /// <summary>
        /// Обработчик нажатия
        /// </summary>
        public void ClickItem()
        {
            // Stored on the shop panel before any branch, so the panel knows the template even
            // when the click only switches category.
            SceneOption.instance.panelShop.SelectedShopTemplate = template;

            switch (template.currency)
            {
                case global::Currency.GOLD:

                    // Without enough gold, the shop switches to the gold category and the click
                    // ends with no purchase and no analytics.
                    if (Balance.golds < template.cost)
                    {
                        SceneOption.instance.panelShop.SetSelectType(ShopItemType.GOLD);
                        return;
                    }

                    // The reward is computed through the bonus manager before the cost is
                    // deducted, and the reward panel receives the possibly bonus-adjusted result.
                    var goldReward = EssencesBonusManager.Instance.CheckForBonus(template.items, template.money, template.pet, EssenceSourceEnum.shop);
                    Balance.golds -= template.cost;
                    Survival.Interface.Game.Offer.RewardPanel.Instance.Show(goldReward.items, goldReward.money, goldReward.pet, global::Currency.GOLD, new Incendent.ActionEntityWhereFromShop());
                    MyAnalytics.BuyInapp(template.name);

                    break;
                case global::Currency.SAPPHIRE:
                    if (Balance.crystalEgg < template.cost)
                    {
                        SceneOption.instance.panelShop.SetSelectType(ShopItemType.SAPPHIRE);
                        return;
                    }
                    var sapphireReward = EssencesBonusManager.Instance.CheckForBonus(template.items, template.money, template.pet, EssenceSourceEnum.shop);
                    Balance.crystalEgg -= template.cost;
                    MyAnalytics.BuyInapp(template.name);
                    Survival.Interface.Game.Offer.RewardPanel.Instance.Show(sapphireReward.items, sapphireReward.money, sapphireReward.pet, global::Currency.SAPPHIRE, new Incendent.ActionEntityWhereFromShop());

                    break;
                case global::Currency.REAL:
                    if (panelShop != null && template != null)
                    {
                        panelShop.BuyItem(template);
                    }
                    break;
                case global::Currency.ADS:
                    // The purchase is recorded only when the video starts. CheckActive then starts
                    // the cooldown for TIMER slots. This branch returns, so ad clicks skip the
                    // select analytics below.
                    if (MyAppodeal.showRewardedVideo("Free_" + template.name, "shop"))
                    {
                        SceneOption.instance.panelShop.AdsCategory = "Bank";
                        SceneOption.instance.panelShop.ShopCategory = string.Empty;
                        SceneController.instance.panelInteraction.UpdateIndicator();
                        SavePurchases.AddPurchase(template);
                        CheckActive();
                    }
                    else
                    {
                        WorldEvents.VideoNotLoad("Free_" + template.name);
                    }
                    return;
            }

            // Reached only by successful gold or sapphire buys and by real-money clicks.
            if (template.type == ShopItemType.SPECIAL)
            {
                MyAnalytics.SelectOffer(template.name);
            }
            else
            {
                MyAnalytics.SelectInapp(template.name);
            }
        }

        /// <summary>
        /// Задает можно ли нажать на слот 
        /// </summary>
        public void SetBtn(bool value, bool animation = true)
        {
            if (thisBtn == null)
            {
                // Finds and caches the Button on the first call. If none exists, only the visuals
                // and _isActive change.
                thisBtn = GetComponent<Button>();
            }

            if (thisBtn != null)
            {
                thisBtn.interactable = value;
            }

            if (template != null && template.conduct == Conduct.TIMER)
            {
                // For TIMER slots, disabling hides the timer panel. This is why CheckActive calls
                // SetTimerActive(true) after SetBtn(false).
                TimerText.transform.parent.gameObject.SetActive(value);
            }

            _isActive = value;

            if (animation)
            {
                if (value)
                {
                    // Enabled slots fade to full alpha and disabled ones to half, both over 0.3 s.
                    FadeSlot(1, 0.3f, Ease.Linear);
                }
                else
                {
                    FadeSlot(0.5f, 0.3f, Ease.Linear);
                }
            }
        }

        public void FadeSlot(float alpha, float time, Ease ease)
        {
            foreach (var img in transform.GetComponentsInChildren<Image>())
            {
                // Kills running tweens on each element first, so a new fade replaces a running one
                // instead of competing with it. SetUpdate(true) keeps fades going while time scale
                // is zero.
                img.DOKill();
                img.DOFade(alpha, time).SetEase(ease).SetUpdate(true);
            }

            foreach (var text in transform.GetComponentsInChildren<Text>())
            {
                text.DOKill();
                text.DOFade(alpha, time).SetEase(ease).SetUpdate(true);
            }
        }

        public void SwitchWithAnimation(ShopTemplate newTemplate, RectTransform parentTransform,
            ScrollDirection direction)
        {
            if (!_isInit)
            {
                StartPosition();
                _isInit = true;
            }

            // Cancels a pending position reset from HideAnimation so it cannot snap the slot
            // mid-slide.
            _disposable.Clear();
            
            FadeSlot(0, 0.15f, Ease.Linear);

            // Scrolling down slides the slot 80 units right, and any other direction slides it 80
            // left.
            var offset = direction == ScrollDirection.Down ? 80f : -80f;
            transform
                .DOMoveX(transform.position.x + offset, 0.15f)
                .SetEase(Ease.InSine).SetUpdate(true)
                .OnComplete(() =>
                {
                    transform.position = _position;
                    // From() makes the slot enter from the opposite side. For Down, it leaves
                    // toward +80, then springs in from -80 to the stored position.
                    transform.DOMoveX(transform.position.x - offset, 0.3f)
                        .SetEase(Ease.OutElastic, 4f, 1f)
                        .From()
                        .SetUpdate(true);
                    // Rebinds only after the exit slide, so the old content is never visible with
                    // the new template.
                    SetTemplate(newTemplate);
                    if (_isActive)
                    {
                        FadeSlot(1f, 0.3f, Ease.Linear);
                    }
                });
        }

        public void HideAnimation(ScrollDirection direction)
        {
            if (!_isInit)
            {
                StartPosition();
                _isInit = true;
            }

            // Stops a switch slide still running, so its completion does not rebind and show the slot.
            transform.DOKill();
            FadeSlot(0f, 0.1f, Ease.Linear);
            // Disables without animation so SetBtn's half-alpha fade does not override the fade to
            // zero.
            SetBtn(false, false);
            _disposable.Clear();
            // The stored position is restored after 0.5 s, once the slot is invisible.
            Observable.Timer(TimeSpan.FromSeconds(0.5f), Scheduler.MainThreadIgnoreTimeScale)
                .Subscribe(x =>
                {
                    transform.position = _position;
                })
                .AddTo(_disposable);
            RawImageItem.gameObject.SetActive(false);
        }        
    }
}
