/*
 * Holds the news panel; while enabled it waits for the UI-loaded event, then initializes the panel
 * and refreshes its indicator.
 */
using UnityEngine;
public class SceneNews : MonoBehaviour {

    public static SceneNews instance;
    public PanelNews NewsPanel;

    private void GetRef (EventUILoaded arg) {
        NewsPanel.Initialize();
        NewsPanel.UpdateNotLoockedIndicator();
     }

    private void Awake () {
        instance = this;
    }

    private void OnDisable () {
        Events.instance.RemoveListener<EventUILoaded> ( GetRef );
    }

    private void OnEnable () {
        Events.instance.AddListener<EventUILoaded> ( GetRef );
    }
}
