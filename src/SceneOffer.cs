using Survival.Interface.Game.Offer;
using UnityEngine;

/// <summary>
/// Root of the UI_Offer scene: static access to its offer panel. On load the player's offers are
/// brought up to the offer catalogue.
/// </summary>
public class SceneOffer : MonoBehaviour
{
    public static SceneOffer Instance;
    public PanelOfferBuy PanelOffer;

    private void Awake()
    {
        Instance = this;
        OfferChecker.Instance.UpdateOffers();
    }
}
