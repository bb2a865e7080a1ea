using UnityEngine;

/// <summary>
/// The player character's body: ground and water state, held weapon and the actions.
/// </summary>
public class ThirdPersonCharacter : MonoBehaviour
{
    public bool inWater;
    public bool onWater;
    // Height of the water surface; float.MinValue: no water.
    public float _waterLine = float.MinValue;

    public ShootControllerCharacter shootControllerCharacter;

    /// <summary>
    /// The item in the right hand, or null.
    /// </summary>
    public PlayerItemsTemplate GetItemTemplate()
    {
        throw new System.NotImplementedException();
    }

    public void AttackButtonClick()
    {
        throw new System.NotImplementedException();
    }

    public void Jump()
    {
        throw new System.NotImplementedException();
    }

    public void DiveRoll()
    {
        throw new System.NotImplementedException();
    }
}
