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

    // Seconds that a jump and a roll take.
    private const float JUMP_TIME = 0.8f;
    private const float ROLL_TIME = 0.6f;

    /// <summary>
    /// The action under way (Attack, Jump, DiveRoll), empty when none; another waits for its end.
    /// </summary>
    public string action = string.Empty;

    /// <summary>
    /// The item in the right hand, or null.
    /// </summary>
    public PlayerItemsTemplate GetItemTemplate()
    {
        PlayerItems items = MyPlayer.instance.items;
        return items.GetItemInSlot(EquipedSlot.RightArm) ?? items.GetItemInSlot(EquipedSlot.BothArm);
    }

    /// <summary>
    /// One blow per attack-speed period: a shooting weapon fires a bullet, any other strikes the
    /// first thing ahead within range.
    /// </summary>
    public void AttackButtonClick()
    {
        PlayerStats stats = MyPlayer.instance.stats;
        if (!StartAction("Attack", 1f / stats.GetStatValue(StatEnum.SPEED)))
            return;
        if (MyPlayer.instance.items.ShootingWeaponIsEqiped())
        {
            shootControllerCharacter.Shoot(GetItemTemplate().itemName);
            return;
        }
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, stats.GetStatValue(StatEnum.RANGE), Physics.DefaultRaycastLayers, QueryTriggerInteraction.Ignore))
            MyPlayer.instance.Attack(hit.transform, (int)stats.GetStatValue(StatEnum.ATTACK));
    }

    /// <summary>
    /// Jumping and rolling need ground under the feet.
    /// </summary>
    public void Jump()
    {
        if (!inWater)
            StartAction("Jump", JUMP_TIME);
    }

    public void DiveRoll()
    {
        if (!inWater)
            StartAction("DiveRoll", ROLL_TIME);
    }

    private bool StartAction(string name, float time)
    {
        if (action != string.Empty)
            return false;
        action = name;
        Invoke("EndAction", time);
        return true;
    }

    private void EndAction()
    {
        action = string.Empty;
    }
}
