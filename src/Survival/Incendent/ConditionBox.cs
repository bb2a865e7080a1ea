/*
 * A UI row for one quest condition, bound to one Action and driven through reactive properties.
 * Awake subscribes ImagePath, MainText and ConditionCount to the icon and texts, creates
 * CheckState and Cost, and maps each CheckState value to which of the skip and check elements are
 * shown. In the Cost state, a click on the skip button calls the quest panel's SkipAction with the
 * Action field passed by ref, so the panel can replace the action. Start adds the box to its
 * scroll's ConditionBoxesList.
 */
using System.Text;
using Script.NewIncident;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Incendent
{
    public class ConditionBox : MonoBehaviour
    {
        public QuestConditionsScroll Scroll;

        /// <summary>
        /// Tokens in localized condition text that CheckPlacers replaces with entity descriptions
        /// built by CheckSinglePlacer.
        /// </summary>
        private const string WHAT_PLACER = "&what&";
        private const string FROM_PLACER = "&from&";
        private const string WITH_PLACER = "&wherewith&";
        
        #region Text

        public Image ConditionImage;
        public Text ConditionCountText;
        public Text ConditionText;
        public Text CheckCostText;
        public Image CurrencyImage;
        public ObservablePointerClickTrigger SkipButton;
        public Image CheckImage;
        
        /// <summary>
        /// Awake subscribes ImagePath, MainText and ConditionCount without creating them, so they
        /// must exist by then. CheckState and Cost, by contrast, are created in Awake, so values
        /// set on them before Awake are lost.
        /// </summary>
        [HideInInspector] public StringReactiveProperty ImagePath;
        [HideInInspector] public ReactiveProperty<CheckConditionVisualState> CheckState;
        [HideInInspector] public StringReactiveProperty MainText;
        [HideInInspector] public StringReactiveProperty ConditionCount;
        [HideInInspector] public IntReactiveProperty Cost;
        [HideInInspector] public ReactiveProperty<Currency> Currency;

        public Action Action;

        /// <summary>
        /// Stored for other code; nothing in this class reads it.
        /// </summary>
        public int Index;

        private System.IDisposable _skipClick;

        #endregion

        #region MonoMethods

        private void SetSprite(string path)
        {
            // Icons are looked up under icon/, so ImagePath holds only the rest of the path.
            ConditionImage.sprite = MyLoad.sprite("icon/" + path , false);
        }

        /// <summary>
        /// Resolves key through Localization, then fills any tokens from the builders. Example:
        /// "Get &amp;what&amp; from &amp;from&amp;" becomes "Get " plus the what text plus " from "
        /// plus the from text. A token with an empty builder collapses to nothing. Text with no
        /// token skips CheckSinglePlacer.
        /// </summary>
        private void CheckPlacers(string key)
        {
            string text = Localization.GetText(key);
            if (text.Contains(WHAT_PLACER) || text.Contains(FROM_PLACER) || text.Contains(WITH_PLACER))
            {
                StringBuilder what = new StringBuilder();
                StringBuilder from = new StringBuilder();
                StringBuilder with = new StringBuilder();
                Scroll.QuestPanel.IncendentChecker.CheckSinglePlacer(Action, what, from, with);
                text = text.Replace(WHAT_PLACER, what.ToString());
                text = text.Replace(FROM_PLACER, from.ToString());
                text = text.Replace(WITH_PLACER, with.ToString());
            }
            ConditionText.text = text;
        }
        
        void Awake()
        {
            ImagePath.Subscribe(SetSprite);

            MainText.Subscribe(x =>
            {
                // Null is ignored, so an unset MainText leaves the current text in place.
                if (x == null) return;
                CheckPlacers(x);
            });
            
            CheckState = new ReactiveProperty<CheckConditionVisualState>();
            CheckState.Subscribe(x =>
            {
                switch (x)
                {
                    case CheckConditionVisualState.Check:
                        SkipButton.transform.parent.gameObject.SetActive(false);
                        CheckImage.transform.parent.gameObject.SetActive(true);
                        break;
                    
                    case CheckConditionVisualState.Cost:
                        SkipButton.transform.parent.gameObject.SetActive(true);
                        // The click subscription of an earlier switch to Cost is dropped, so one
                        // click skips once.
                        if (_skipClick != null) _skipClick.Dispose();
                        _skipClick = SkipButton.OnPointerClickAsObservable().Subscribe(y =>
                        {
                            Scroll.QuestPanel.SkipAction(ref Action);
                        });
                        // Currency is read when the state switches to Cost, so it must be set
                        // before CheckState changes to Cost for the right icon to show.
                        switch (Currency.Value)
                        {
                            case global::Currency.COIN:
                                CurrencyImage.sprite = MyLoad.sprite("icon/coin_little", true);
                                CurrencyImage.gameObject.SetActive(true);
                                break;
                            case global::Currency.SAPPHIRE:
                                CurrencyImage.sprite = MyLoad.sprite("icon/SAPPHIRE_little", true);
                                CurrencyImage.gameObject.SetActive(true);
                                break;
                            // Any other currency hides the icon and leaves only the cost text.
                            default:
                                CurrencyImage.gameObject.SetActive(false);
                                break;
                        }
                        // The check mark's parent is hidden in Cost, so the skip and check
                        // elements are never shown together.
                        CheckImage.transform.parent.gameObject.SetActive(false);
                        break;
                    
                    case CheckConditionVisualState.None:
                        SkipButton.transform.parent.gameObject.SetActive(false);
                        CheckImage.transform.parent.gameObject.SetActive(false);
                        break;
                }
            });

            Cost = new IntReactiveProperty();
            // The cost text follows Cost from here on, including its current value at
            // subscription.
            Cost.SubscribeToText(CheckCostText);
            
            ConditionCount.SubscribeToText(ConditionCountText);
        }

        void Start()
        {
            // The box joins the scroll's list in Start, so the list does not contain it during
            // Awake of other objects.
            Scroll.ConditionBoxesList.Add(this);
        }

        #endregion
    }
}
