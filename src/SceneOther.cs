/*
 * Publishes the instance in Awake and initializes the rate-us, wait-loading and big-message
 * panels; the other references are only held.
 */
using UnityEngine;

public class SceneOther : MonoBehaviour {

    public static SceneOther instance;
    public PanelRateUs panelRateUs;
    public PanelShare panelShare;
    public DailyRewardManager dailyRewardManager;
	public PanelWaitLoading panelWaitLoading;
    public PanelBigSystemMsg panelBigSystemMsg;
    public PanelAdmin panelAdmin;

    private void Awake () {
        instance = this;
        panelRateUs.Init ();
		panelWaitLoading.Init();
        panelBigSystemMsg.Init();
    }
}
