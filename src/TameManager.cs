using UnityEngine;

/// <summary>
/// The island's handler of the called pet: the pet's live object and its controller.
/// </summary>
public class TameManager : MonoBehaviour
{
    /// <summary>
    /// Seconds between two attacks of the ridden pet.
    /// </summary>
    private const float ATTACK_DELAY = 1f;

    /// <summary>
    /// The pet's object in the world; null while no pet is out.
    /// </summary>
    public GameObject Pet { get; private set; }

    public PetController petController { get; private set; }

    private void OnEnable()
    {
        Events.instance.AddListener<EventTameNewPet>(TameNewPetListener);
        Events.instance.AddListener<EventPlayerTeleport>(PlayerTeleportListener);
    }

    private void OnDisable()
    {
        Events.instance.RemoveListener<EventTameNewPet>(TameNewPetListener);
        Events.instance.RemoveListener<EventPlayerTeleport>(PlayerTeleportListener);
    }

    private void TameNewPetListener(EventTameNewPet arg)
    {
        Spawn(BesidePlayer());
    }

    /// <summary>
    /// After a load the pet comes back where it was saved; after a teleport it follows the player.
    /// </summary>
    private void PlayerTeleportListener(EventPlayerTeleport arg)
    {
        if (MyPlayer.instance.pet.IsInit)
        {
            Spawn(Pet == null ? MyPlayer.instance.pet.position : BesidePlayer());
        }
    }

    private Vector3 BesidePlayer()
    {
        Transform player = SceneIsland.instance.player;
        return player.position + player.rotation * Vector3.right * 2f;
    }

    /// <summary>
    /// Puts the called pet (prefab/Pet/name) into the world at the position and shows its
    /// controls and its HP bar.
    /// </summary>
    private void Spawn(Vector3 position)
    {
        if (Pet == null)
        {
            Pet = Instantiate(Resources.Load<GameObject>("prefab/Pet/" + MyPlayer.instance.pet.template.name));
            petController = Pet.GetComponent<PetController>();
        }
        Pet.transform.position = position;
        Pet.transform.rotation = MyPlayer.instance.pet.rotation;
        SceneController.instance.panelInteraction.CheckAll();
        Events.instance.Raise(new EventTamePetUpdateHP());
    }

    /// <summary>
    /// Takes the pet's object out of the world.
    /// </summary>
    public void PetRemove()
    {
        if (Pet != null)
        {
            Destroy(Pet);
        }
        Pet = null;
        petController = null;
        SceneController.instance.panelInteraction.CheckAll();
    }

    /// <summary>
    /// Orders the pet to attack its target: the ride panel gives it the target and runs the
    /// cooldown.
    /// </summary>
    public void AttackButtonClick()
    {
        SceneController.instance.panelInteractionRide.ActionAttackStart(ATTACK_DELAY);
    }
}
