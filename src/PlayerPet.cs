using UnityEngine;

/// <summary>
/// The pet the player has called: its template, colour, behaviour, HP and where it stands.
/// id 0 means no pet. SavePlayerPet is its saved form.
/// </summary>
public class PlayerPet
{
    public int id;
    public NPCColorEnum color;
    public PlayerPetType type = PlayerPetType.GUARD;
    public float HP;
    public bool isRiding;
    public NPCTemplate template;
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;

    /// <summary>
    /// A pet is called and its template is known.
    /// </summary>
    public bool IsInit
    {
        get { return id != 0 && template != null; }
    }

    /// <summary>
    /// The template's max HP; 0 while no pet is called.
    /// </summary>
    public float MAX_HP
    {
        get { return template != null ? template.stats.max_hp : 0f; }
    }

    /// <summary>
    /// Dismisses the pet. The event goes out while isRiding still holds, so its listeners can
    /// unsaddle the player and despawn the pet; then the pet is cleared.
    /// </summary>
    public void PetRemove()
    {
        Events.instance.Raise(new EventTamePetRemove(template));
        isRiding = false;
        id = 0;
        template = null;
        HP = 0;
        color = NPCColorEnum.NORMAL;
    }

    /// <summary>
    /// Takes the live pet out of the world without forgetting it (before a load or a death
    /// screen replaces the scene's state).
    /// </summary>
    public void PetDieClose()
    {
        if (SceneIsland.instance != null && SceneIsland.instance.tameManager != null)
        {
            SceneIsland.instance.tameManager.PetRemove();
        }
    }

    /// <summary>
    /// Adds HP, kept within 0..MAX_HP, and records it in the collection. Falling to 0 is the
    /// pet's death (EventTamePetDie, which starts its revive timer).
    /// </summary>
    public void AddHP(float value)
    {
        if (!IsInit)
        {
            return;
        }
        bool alive = HP > 0f;
        HP = Mathf.Clamp(HP + value, 0f, MAX_HP);
        MyPlayer.instance.petCollection.SetHP(template.name, HP);
        Events.instance.Raise(new EventTamePetUpdateHP());
        if (alive && HP <= 0f)
        {
            Events.instance.Raise(new EventTamePetDie(template));
        }
    }
}
