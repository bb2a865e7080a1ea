/*
 * Holds JSON-loaded lists that group weapon types under an id and a coefficient k. Each lookup
 * scans the array for the first entry with the requested id and hands off to it. Each entry parses
 * its comma-separated type string into weapon types once and caches the result.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

public class ItemGlobalProperties
{
    [JsonProperty("type_list")]
    public ItemGlobalPropertiesList[] list;

    /// <summary>
    /// Проверяет, содержит ли лист тип оружия
    /// </summary>
    public bool ContainsInList(ItemGlobalPropertiesListType listName, WeaponType type)
    {
        // Only the first entry with a matching id is consulted, and an absent id yields false.
        foreach (var item in list)
        {
            if (item.id == listName)
            {
                return item.ContainsInList(type);
            }
        }
        return false;
    }

    /// <summary>
    /// Возвращает лист типов оружия
    /// </summary>
    public List<WeaponType> GetWeaponType(ItemGlobalPropertiesListType listName)
    {
        // A missing id gives a fresh empty list. A found id returns the entry's cached list
        // itself, so any changes the caller makes to it persist.
        foreach (var item in list)
        {
            if (item.id == listName)
            {
                return item.GetWeaponType();
            }
        }
        return new List<WeaponType>();
    }

    public float GetK(ItemGlobalPropertiesListType listName)
    {
        foreach (var item in list)
        {
            if (item.id == listName)
            {
                return item.k;
            }
        }
        // An id with no entry reads as a coefficient of zero.
        return 0f;
    }
}

public class ItemGlobalPropertiesList
{
    [JsonProperty("id")]
    public ItemGlobalPropertiesListType id;
    [JsonProperty("type")]
    public string type;
    [JsonProperty("k")]
    public float k;

    /// <summary>
    /// Parsed form of type, filled on first use by either accessor and never refreshed, so later
    /// edits to type have no effect.
    /// </summary>
    private List<WeaponType> m_list;
    public bool ContainsInList(WeaponType weaponType)
    {
        if (m_list == null)
        {
            m_list = ItemStatModify.PaseToWeaponTypeList(type);
        }
        return m_list.Contains(weaponType);
    }

    public List<WeaponType> GetWeaponType()
    {
        if (m_list == null)
        {
            m_list = ItemStatModify.PaseToWeaponTypeList(type);
        }
        return m_list;
    }
}
