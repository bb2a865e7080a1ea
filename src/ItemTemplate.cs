/*
 * Holds one item definition read from JSON by Newtonsoft, scales its base durability by a global
 * armor or weapon multiplier, and builds localized tooltip text. GetInfoLocalization chains the
 * description, action, stat and durability builders, and the stat builder appends the extra
 * modifiers, which may look up other templates by name through ParseObjects. The icon sprite is
 * loaded on first request and cached on the instance.
 */
using MonitoringObjects;
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

public class ItemTemplate
{
    [JsonProperty("item_id")]
    public int itemId;
    [JsonProperty("name")]
    public string itemName;
    /// <summary>
    /// When the JSON has no "remove_type" key, Newtonsoft leaves this initializer in place, so the
    /// field stays true.
    /// </summary>
    [JsonProperty("remove_type")]
    public bool remove_type = true;
    [JsonProperty("slot")]
    public EquipedSlot slot;
    [JsonProperty("type")]
    public WeaponType type;
    [JsonProperty("max_stack")]
    public int max_stack;
    [JsonProperty("m_durability")]
    public int m_durability;

    public ItemProperties properties = new ItemProperties();
    /// <summary>
    /// The arrays start empty, so the loops below run zero times when these keys are absent from
    /// the JSON.
    /// </summary>
    [JsonProperty("stats")]
    public ItemStat[] stats = new ItemStat[0];
    [JsonProperty("extra")]
    public ItemStatModify[] stats_modify = new ItemStatModify[0];
    [JsonProperty("actions")]
    public ItemActions[] actions = new ItemActions[0];
    public static Dictionary<ItemInventoryType, List<WeaponType>> ItemInventoryCategory;

    public float durabilityMultiK
    {
        get
        {
            // The armor list is checked first, so a type in both lists gets ArmorK; a type in
            // neither list gets 1.
            if (ParseObjects.instance.items.Properties.ContainsInList(ItemGlobalPropertiesListType.armor, type))
                return ParseObjects.instance.defaultValue.ArmorK;
            else if (ParseObjects.instance.items.Properties.ContainsInList(ItemGlobalPropertiesListType.weapon, type))
                return ParseObjects.instance.defaultValue.WeaponK;
            return 1f;
        }
    }
    public int durability
    {
        get
        {
            // The cast truncates toward zero: m_durability 101 with a multiplier of 0.5 gives 50.5
            // and returns 50.
            return (int)(m_durability * durabilityMultiK);           
        }
    }

    public override string ToString()
    {
        string text = string.Empty;
        text += "\n itemId: " + itemId;
        text += "\n itemName: " + itemName;
        text += "\n slot: " + slot;
        text += "\n type: " + type;
        text += "\n max_stack: " + max_stack;
        text += "\n max_stack: " + max_stack;

        text += "\n m_durability: " + m_durability;
        text += "\n durabilityMultiK: " + durabilityMultiK;
        text += "\n durability: " + durability;
        return text;
    }

    public float getStatValue(StatEnum name)
    {
        // Find returns the first stat with this name; with no match it yields null and the method
        // returns 0.
        ItemStat itemStat = System.Array.Find(stats, r => r.name == name);
        return itemStat == null ? 0 : itemStat.value;
    }

    Sprite _icon;

    public string GetNameLocalization()
    {
        return Localization.GetText("#GameIcon" + itemName + "Info");
    }

    public string GetDescriptionLocalization()
    {
        return Localization.GetText("#GameIcon" + itemName + "Info2");
    }

    public string GetActionsLocalization()
    {
        string text = string.Empty;

        foreach (var action in actions)
        {
            // Only positive action values are listed, each on its own line as the localized stat
            // name followed by "+value".
            if (action.value > 0)
                text += Localization.GetText("#Stat_" + action.stat) + " +" + action.value + "\n";
        }

        return text;
    }


    /// <summary>
    /// Stats named here are left out of the stat and extra text entirely, not only from percent
    /// formatting.
    /// </summary>
    private List<StatEnum> NotPercentStatsName = new List<StatEnum> { StatEnum.RANGE, StatEnum.SPEED };

    public string GetStatsLocalization()
    {
        string text = string.Empty;

        foreach (var stat in stats)
        {
            if (stat.value > 0 && !NotPercentStatsName.Contains(stat.name))
            {
                // Values above 1 print as they are, and values up to 1 are read as fractions: 3
                // prints "3", 0.25 prints "25%", and exactly 1 prints "100%".
                string value = stat.value > 1 ? string.Format("{0}", stat.value) : string.Format("{0}%", stat.value * 100);
                text += Localization.GetText("#Stat_" + stat.name.ToString()) + " " + value + "\n";
            }
        }

        text += GetExtraLocalization();

        return text;
    }

    public string GetExtraLocalization()
    {
        string text = string.Empty;

        foreach (var stat in stats_modify)
        {
            if (stat.value > 0 && !NotPercentStatsName.Contains(stat.name))
            {
                string value = stat.value > 1 ? string.Format("{0}", stat.value) : string.Format("{0}%", stat.value * 100);
                text += Localization.GetText("#Stat_" + stat.name.ToString()) + " " + value;

                string modify_types = string.Empty;

                // Weapon type names are joined first; item names follow, using the accumulated
                // length to decide on a separator, so a mix of both reads as one comma list inside
                // the parentheses.
                List<WeaponType> types = ItemStatModify.PaseToWeaponTypeList(stat.modify);
                if (types.Count > 0)
                {
                    for (int i = 0; i < types.Count; i++)
                    {
                        if (i != 0)
                            modify_types += ", ";
                        modify_types += Localization.GetText("#ItemType_" + types[i].ToString());
                    }
                }
                List<string> names = ItemStatModify.PaseToStringList(stat.modify);
                if (names.Count > 0)
                {
                    for (int i = 0; i < names.Count; i++)
                    {
                        if (modify_types.Length > 0)
                            modify_types += ", ";
                        modify_types += ParseObjects.instance.items.GetTemplate(names[i]).GetNameLocalization();
                    }
                }

                if (modify_types.Length > 0)
                    modify_types = " (" + modify_types + ")";

                text += modify_types + "\n";
            }
        }

        return text;
    }
    public string GetDurabilityLocalization()
    {
        // The raw m_durability is shown rather than the scaled value; at zero or below, equippable
        // items show the not-destroyed text and others show nothing.
        if (m_durability > 0)
            return string.Format("{0} {1}", Localization.GetText("#GameDurability"), m_durability);
        return is_for_equip ? Localization.GetText("#GameDurabilityNotDestroy") : string.Empty;

    }

    public string GetDurabilityLocalization(int itemDurability)
    {
        if (m_durability > 0)
            return string.Format("{0} {1}/{2}", Localization.GetText("#GameDurability"), (int)(itemDurability / durabilityMultiK), m_durability);
        return is_for_equip ? Localization.GetText("#GameDurabilityNotDestroy") : string.Empty;
    }

    public string GetInfoLocalization()
    {
        string text = GetDescriptionLocalization() + "\n";
        text += GetActionsLocalization();
        text += GetStatsLocalization();
        text += GetDurabilityLocalization();
        // Trim drops the trailing newline left by the builders, and the leading one when the
        // description is empty.
        return text.Trim();
    }

    public Sprite GetIcon()
    {
        // The sprite is loaded only while the cached reference is null, which by Unity's equality
        // also covers a destroyed sprite.
        if (_icon == null)
        {
            _icon = MyLoad.GetIcon(itemName, false);
        }

        return _icon;
    }

    public bool forShooting { get { return type == WeaponType.Bow; } }
    public bool is_for_equip { get { return !(slot == EquipedSlot.Inventory); } }
}
