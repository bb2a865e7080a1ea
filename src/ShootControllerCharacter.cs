using UnityEngine;

/// <summary>
/// Takes out and puts away the character's weapon and torch (animation steps).
/// </summary>
public class ShootControllerCharacter : MonoBehaviour
{
    // The models in the right and the left hand.
    public GameObject weapon;
    public GameObject torch;

    /// <summary>
    /// A hide or take animation is under way.
    /// </summary>
    public bool isSwitching;

    private const string BULLET_PATH = "prefab/Bullet";

    /// <summary>
    /// Fires a bullet of the pool from the character for the named weapon.
    /// </summary>
    public void Shoot(string itemName)
    {
        PullObjects.Get(BULLET_PATH).GetComponent<Bullet>().StartMove(transform, itemName);
    }

    public void HideWeaponEvent()
    {
        isSwitching = true;
    }

    public void HideWeaponEnd()
    {
        weapon.SetActive(false);
        isSwitching = false;
    }

    public void HideTorchEnd()
    {
        torch.SetActive(false);
        isSwitching = false;
    }

    public void TakeWeaponEvent()
    {
        isSwitching = true;
    }

    /// <summary>
    /// The hands show what is equipped now.
    /// </summary>
    public void TakeWeaponEnd()
    {
        weapon.SetActive(UserControlPerson.instance.m_Character.GetItemTemplate() != null);
        torch.SetActive(MyPlayer.instance.items.GetItemInSlot(EquipedSlot.LeftArm) != null);
        isSwitching = false;
    }
}
