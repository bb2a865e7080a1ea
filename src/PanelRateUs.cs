using UnityEngine;

/// <summary>
/// The rate-the-game request: shown on EventShowRateUs once Init has run, or from the menu
/// button.
/// </summary>
public class PanelRateUs : MonoBehaviour
{
    /// <summary>
    /// Set once the request after the first saddling has been made.
    /// </summary>
    public static bool RateUsDinoSaddle;

    public void Init()
    {
        Events.instance.AddListener<EventShowRateUs>(ShowRateUsListener);
        gameObject.SetActive(false);
    }

    private void ShowRateUsListener(EventShowRateUs arg)
    {
        ShowPanel(true);
    }

    /// <summary>
    /// fromGame: asked by the game (true) or opened by the player (false).
    /// </summary>
    public void ShowPanel(bool fromGame)
    {
        gameObject.SetActive(true);
    }
}
