/*
 * A popup that shows the cost and currency of an incident's timer and lets the player add time or
 * fail the incident. Either choice is passed to the IncendentChecker injected by Zenject, and then
 * the panel hides. Hiding schedules a refresh of both quest scrolls on the main thread, and the
 * subscriptions are kept in a CompositeDisposable that is cleared on quit.
 */
using System;
using Script.NewIncident;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Incendent
{
    public class AddTimePanel : MonoBehaviour
    {
        private IncendentChecker _incendentChecker;
        private Incendent _incendent;
        
        public Text RepeatCostText;
        public Image CurrencyImage;
        /// <summary>
        /// Index 0 must hold the coin sprite and index 1 the sapphire sprite, because Show picks
        /// them by those fixed positions.
        /// </summary>
        public Sprite[] CurrencySprites;
        
        private CompositeDisposable _disposables = new CompositeDisposable();

        /// <summary>
        /// Zenject calls this at injection; until then _incendentChecker is null and Fail or
        /// AddTime would throw.
        /// </summary>
        [Inject]
        private void Init(IncendentChecker incendentChecker)
        {
            _incendentChecker = incendentChecker;
        }
        
        public void Show(Incendent incendent)
        {
            _incendent = incendent;
            // Only COIN and SAPPHIRE are handled. Any other currency leaves the text and sprite
            // from the previous Show, but the panel is still activated.
            switch (incendent.Properties.Timer.Currency)
            {
                case Currency.COIN:
                    RepeatCostText.text = incendent.Properties.Timer.Cost.ToString();
                    CurrencyImage.sprite = CurrencySprites[0];
                    break;
                case Currency.SAPPHIRE:
                    RepeatCostText.text = incendent.Properties.Timer.Cost.ToString();
                    CurrencyImage.sprite = CurrencySprites[1];
                    break;
            }
            gameObject.SetActive(true);
        }

        public void Fail()
        {
            // The checker is told first, so the scroll refresh scheduled by Hide sees the failed
            // state.
            _incendentChecker.FailIncendent(_incendent);
            Hide();
        }
        
        public void Hide()
        {
            gameObject.SetActive(false);
            // The refresh runs through a 5-tick timer on a scheduler that ignores time scale. This
            // puts it after the panel is deactivated, not inside this call.
            Observable.Timer(TimeSpan.FromTicks(5), Scheduler.MainThreadIgnoreTimeScale).Subscribe(x =>
            {
                _incendentChecker.Panel.UpdateQuestScroll();
                _incendentChecker.Panel.MenuQuestContainer.UpdateQuestScroll();
            }).AddTo(_disposables);
        }

        public void AddTime()
        {
            // The checker is told first, so the scroll refresh scheduled by Hide shows the added
            // time.
            _incendentChecker.AddTime(_incendent);
            Hide();
        }

        private void OnApplicationQuit()
        {
            _disposables.Clear();
        }
    }
}
