/*
 * Shows a countdown panel before each interstitial ad and offers the no-ads purchase. Awake reads
 * the timings and starts the loop through TimerEnd. TimerEnd checks once a second until ads are on
 * and an interstitial is ready, then waits TIMER seconds. TimerStart shows the panel, and
 * TimerWait counts down once a second. At zero it shows the ad and goes back to TimerEnd. A
 * purchase that turns ads off cancels every pending timer and hides the panel.
 */
using System;
using Survival.Interface.Game.Offer;
using UnityEngine;
using UnityEngine.UI;

public class NoAdsOffer : MonoBehaviour {

    /// <summary>
    /// These defaults are replaced in Awake by the server values.
    /// </summary>
    private float TIMER = 10;
    private float TIMER_SHOW = 9;

    public GameObject panel;
    public Text textTimer;

    private float time;
    private static Action mo;

    private void Awake() {
        Events.instance.AddListener<EventBuyItemEnd>(BuyItemListener);
        TIMER = ParseObjects.instance.defaultValue.ADS_TIMER;
        TIMER_SHOW = ParseObjects.instance.defaultValue.ADS_TIMER_SHOW;
        TimerEnd();
    }
    
    private void OnDestroy() {
        Events.instance.RemoveListener<EventBuyItemEnd>(BuyItemListener);
    }

    private void BuyItemListener(EventBuyItemEnd arg) {
        if (!Balance.showAds) {
            // Invoke and CancelInvoke find methods by name as a string, so renaming a timer method
            // breaks these calls without a compile error.
            CancelInvoke("TimerStart");
            CancelInvoke("TimerWait");
            CancelInvoke("TimerEnd");
            panel.SetActive(false);
        }
    }

    public void BtnNoAdsClick() {
        CanvasSwitcher.SwitchOnCanvas (
            SceneOffer.Instance.PanelOffer.transform.root.GetComponent<Canvas> (),
            () => { SceneOffer.Instance.PanelOffer.Show ("noads"); }
        );
    }

    private void TimerStart() {
        panel.SetActive(true);
        time = TIMER_SHOW;
        UpdateTextTimer();
        Invoke("TimerWait", 1);
    }

    private void TimerWait() {
        // With TIMER_SHOW at 9, the panel shows 9, then 8 down to 0, once a second. The ad appears
        // about 9 seconds after the panel.
        time--;
        UpdateTextTimer();
        if (time <= 0) {
            MyAppodeal.showInterstitial("No Ads Offer");
            TimerEnd();
            return;
        }
        Invoke("TimerWait", 1);
    }

    private void TimerEnd() {
        if (Balance.showAds && MyAppodeal.statusInterstitial()) {
            Invoke("TimerStart", TIMER);
        } else {
            Invoke("TimerEnd", 1);
        }
        panel.SetActive(false);
    }

    void UpdateTextTimer() {
        textTimer.text = string.Format(Localization.GetText("#AdStartedIn") + " {0}", time);
    }
}
