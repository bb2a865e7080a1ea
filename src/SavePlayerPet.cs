/*
 * Snapshot of the player's pet. The constructor prefers the spawned pet's live transform over the
 * stored one, and GetPet rebuilds a PlayerPet, resolving its NPC template from id.
 */
using Newtonsoft.Json;
using System;

[Serializable]
public class SavePlayerPet
{
    public int id = 1007;

    public NPCColorEnum color;
    public SerializableVector3 position;
    public SerializableQuaternion rotation;
    public PlayerPetType type = PlayerPetType.GUARD;
    public float HP;
    public bool isRiding;

    public SavePlayerPet() { }
    public SavePlayerPet(PlayerPet pet)
    {
        id = pet.id;
        HP = pet.HP;
        type = pet.type;

        // The live transform is used only when the pet is initialized and its scene object exists.
        if (MyPlayer.instance.pet.IsInit && SceneIsland.instance.tameManager.Pet)
        {
            position = SceneIsland.instance.tameManager.Pet.transform.position;
            rotation = SceneIsland.instance.tameManager.Pet.transform.rotation;
        }
        else
        {
            position = pet.position;
            rotation = pet.rotation;
        }
        isRiding = pet.isRiding;
        color = pet.color;
    }

    public PlayerPet GetPet()
    {
        // An id of 0 gives a null template instead of a lookup.
        return new PlayerPet()
        {
            position = position,
            rotation = rotation,
            type = type,
            id = id,
            color = this.color,
            HP = HP,
            isRiding = isRiding,
            template = id == 0 ? null : ParseObjects.instance.npcs.GetTemplateById(id)
        };
    }
}
