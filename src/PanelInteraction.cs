using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game controls: joystick, inventory, build, gift and offer buttons and their
/// indicators.
/// </summary>
public class PanelInteraction : MonoBehaviour
{
    public JoystickController joystick;
    public GameObject _joystick;

    public Button Inventory;
    public GameObject OfferPanel;
    public Button GiftButton;
    public Image GiftImage;

    public Transform _giftArrowPosition;
    public Transform _inventoryArrowPosition;

    public GameObject buildButton;

    /// <summary>
    /// Controls for walking on the ground, and those for swimming.
    /// </summary>
    public GameObject[] objGround;
    public GameObject[] objSwim;

    /// <summary>
    /// Back on the ground: the walking controls show and the swimming ones hide.
    /// </summary>
    public void OnGroundEnter()
    {
        foreach (GameObject obj in objGround)
            obj.SetActive(true);
        foreach (GameObject obj in objSwim)
            obj.SetActive(false);
    }

    public void BuildButtonOn()
    {
        buildButton.SetActive(true);
    }

    public void BuildButtonOff()
    {
        buildButton.SetActive(false);
    }

    /// <summary>
    /// Brings the controls in line with the player: the pet's buttons show while a pet is out.
    /// </summary>
    public void CheckAll()
    {
        SceneController.instance.EnableDinoButtons(SceneIsland.instance.tameManager.Pet != null);
    }

    public void ShowCollection()
    {
        throw new System.NotImplementedException();
    }

    public void StopGiftTimer()
    {
        throw new System.NotImplementedException();
    }

    public void UpdateDinoIndicator()
    {
        throw new System.NotImplementedException();
    }

    public void UpdateGoldenWeapon()
    {
        throw new System.NotImplementedException();
    }

    public void UpdateIndicator()
    {
        throw new System.NotImplementedException();
    }

    public void UpdateMapNasatoceratopsOffer()
    {
        throw new System.NotImplementedException();
    }
}
