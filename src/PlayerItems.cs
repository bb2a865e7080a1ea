using System.Collections.Generic;

/// <summary>
/// The player's inventory: every stack and equipped item, with the lookups the panels use.
/// </summary>
public class PlayerItems
{
    public List<PlayerItemsTemplate> Items = new List<PlayerItemsTemplate>();

    /// <summary>
    /// How many of the named item the player holds, over all stacks.
    /// </summary>
    public int GetItemCountByTemplateId(string name)
    {
        int count = 0;
        if (string.IsNullOrEmpty(name))
        {
            return count;
        }
        foreach (PlayerItemsTemplate item in Items)
        {
            if (item.itemName == name)
            {
                count += item.itemCount;
            }
        }
        return count;
    }

    public int GetItemCountByTemplateId(int templateId)
    {
        int count = 0;
        foreach (PlayerItemsTemplate item in Items)
        {
            if (item.itemTemplateId == templateId)
            {
                count += item.itemCount;
            }
        }
        return count;
    }

    /// <summary>
    /// The item equipped in the slot, or null.
    /// </summary>
    public PlayerItemsTemplate GetItemInSlot(EquipedSlot slot)
    {
        return Items.Find(x => x.isEquipped && x.itemInfo.slot == slot);
    }

    /// <summary>
    /// A new list of the items that go into the slot.
    /// </summary>
    public List<PlayerItemsTemplate> GetItemsForSlot(EquipedSlot slot)
    {
        return Items.FindAll(x => x.itemInfo.slot == slot);
    }

    public PlayerItemsTemplate GetItemType(WeaponType type)
    {
        return Items.Find(x => x.itemInfo.type == type);
    }

    public PlayerItemsTemplate GetItemWithName(string name)
    {
        return Items.Find(x => x.itemName == name);
    }

    /// <summary>
    /// The first item whose use changes the stat.
    /// </summary>
    public PlayerItemsTemplate GetItemWithStat(StatEnum stat)
    {
        return Items.Find(x => x.itemInfo.actions != null && System.Array.Exists(x.itemInfo.actions, a => a.stat == stat));
    }

    public bool ShootingWeaponIsEqiped()
    {
        return Items.Exists(x => x.isEquipped && x.itemInfo.forShooting);
    }
}
