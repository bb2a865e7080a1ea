using UnityEngine;

/// <summary>
/// The pets the player has tamed, keyed by NPC template name. SavePlayerPetCollection is its saved
/// form (it shares the dictionary).
/// </summary>
public class PlayerPetCollection
{
    public XmlSerializableDictionary<string, TamePetsInfo> pets = new XmlSerializableDictionary<string, TamePetsInfo>();

    public bool isTame(string name)
    {
        return name != null && pets.ContainsKey(name);
    }

    /// <summary>
    /// The pet's HP, 0 for a pet not tamed.
    /// </summary>
    public float GetHP(string name)
    {
        TamePetsInfo info;
        return name != null && pets.TryGetValue(name, out info) ? info.hp : 0f;
    }

    public void SetHP(string name, float hp)
    {
        TamePetsInfo info;
        if (name != null && pets.TryGetValue(name, out info))
        {
            info.hp = hp;
        }
    }

    public bool isDie(string name)
    {
        return isTame(name) && GetHP(name) <= 0;
    }

    /// <summary>
    /// Tames the pet at full HP with the given colour owned.
    /// </summary>
    public void BuyPet(NPCTemplate npc, NPCColorEnum color)
    {
        TamePetsInfo info;
        if (!pets.TryGetValue(npc.name, out info))
        {
            info = new TamePetsInfo();
            pets.Add(npc.name, info);
        }
        info.hp = npc.stats.max_hp;
        if (!info.colors.Contains(color))
        {
            info.colors.Add(color);
        }
    }

    /// <summary>
    /// Grants pets from a purchase; an unknown name is skipped.
    /// </summary>
    public void Buy(ShopTemplateActionsPet[] shopPets)
    {
        if (shopPets == null)
        {
            return;
        }
        foreach (ShopTemplateActionsPet shopPet in shopPets)
        {
            NPCTemplate npc = ParseObjects.instance.npcs.GetTemplateByName(shopPet.name);
            if (npc == null)
            {
                Debug.LogError("Unknown pet " + shopPet.name);
                continue;
            }
            if (isTame(npc.name))
            {
                BuyColor(npc.name, shopPet.color);
            }
            else
            {
                BuyPet(npc, shopPet.color);
            }
        }
    }

    /// <summary>
    /// Brings a dead pet back at full HP, the called one too.
    /// </summary>
    public void Resurrect(NPCTemplate npc)
    {
        if (npc == null || !isTame(npc.name))
        {
            return;
        }
        SetHP(npc.name, npc.stats.max_hp);
        PlayerPet pet = MyPlayer.instance.pet;
        if (pet.id == npc.npc_id)
        {
            pet.HP = npc.stats.max_hp;
            Events.instance.Raise(new EventTamePetUpdateHP());
        }
        Events.instance.Raise(new EventTamePetResurrect(npc));
    }

    public void BuyColor(string name, NPCColorEnum color)
    {
        TamePetsInfo info;
        if (name != null && pets.TryGetValue(name, out info) && !info.colors.Contains(color))
        {
            info.colors.Add(color);
        }
    }

    /// <summary>
    /// NORMAL comes with the pet; other colours must be bought.
    /// </summary>
    public bool isBuyColor(string name, NPCColorEnum color)
    {
        TamePetsInfo info;
        if (name == null || !pets.TryGetValue(name, out info))
        {
            return false;
        }
        return color == NPCColorEnum.NORMAL || info.colors.Contains(color);
    }

    /// <summary>
    /// Makes the tamed pet the player's current pet and spawns it next to the player.
    /// </summary>
    public void CallPet(string name, NPCColorEnum color)
    {
        PlayerPet pet = MyPlayer.instance.pet;
        // The pet out before goes home first.
        if (pet.IsInit)
        {
            pet.PetRemove();
        }
        NPCTemplate npc = ParseObjects.instance.npcs.GetTemplateByName(name);
        pet.id = npc.npc_id;
        pet.template = npc;
        pet.color = color;
        pet.HP = GetHP(name);
        Events.instance.Raise(new EventTameNewPet());
    }
}
