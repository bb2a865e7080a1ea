using UnityEngine;

/// <summary>
/// Takes out and puts away the character's weapon and torch (animation steps).
/// </summary>
public class ShootControllerCharacter : MonoBehaviour
{
    public void HideWeaponEvent()
    {
        throw new System.NotImplementedException();
    }

    public void HideWeaponEnd()
    {
        throw new System.NotImplementedException();
    }

    public void HideTorchEnd()
    {
        throw new System.NotImplementedException();
    }

    public void TakeWeaponEvent()
    {
        throw new System.NotImplementedException();
    }

    public void TakeWeaponEnd()
    {
        throw new System.NotImplementedException();
    }
}
