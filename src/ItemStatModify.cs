/*
 * Describes a stat change loaded from JSON, whose optional comma-separated type string limits what
 * it applies to. Weapon types and item names share that string. Pieces that parse as defined
 * WeaponType values count as weapon types, and every other piece counts as an item name. An empty
 * string lets the modifier apply to anything.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
public class ItemStatModify
{
    [JsonProperty("name")]
    public StatEnum name;
    [JsonProperty("value")]
    public float value;
    [JsonProperty("type")]
    public string modify = string.Empty;


    /// <summary>
    /// Может ли предмет влиять по типу оружия
    /// </summary>
    public bool CanModifyType(WeaponType type)
    {
        // An empty restriction matches every weapon type.
        if(modify == string.Empty)
        {
            return true;
        }
        // The string is reparsed on every call. With one weapon-type name and one item name in it,
        // only the weapon-type name takes part here.
        List<WeaponType> list = PaseToWeaponTypeList(modify);
        foreach (var item in list)
        {
            if(item == type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Может ли предмет влиять по названию предмета
    /// </summary>
    public bool CanModifyItem(string itemName)
    {
        if (modify == string.Empty)
        {
            return true;
        }
        // Only the pieces that are not weapon-type names are compared, and a match needs CompareTo
        // to return zero.
        List<string> list = PaseToStringList(modify);
        foreach (var item in list)
        {
            if (item.CompareTo(itemName) == 0)
            {
                return true;
            }
        }
        return false;
    }

    public static List<WeaponType> PaseToWeaponTypeList(string str)
    {
        List<WeaponType> list = new List<WeaponType>();
        // Each piece is parsed by name or by number. Pieces that throw ArgumentException are
        // skipped, and numbers outside the defined values fail the IsDefined check.
        foreach (var item in str.Split(','))
        {
            try
            {
                WeaponType weaponType = (WeaponType)Enum.Parse(typeof(WeaponType), item);
                if (Enum.IsDefined(typeof(WeaponType), weaponType))
                {
                    list.Add(weaponType);
                }
            }
            catch (ArgumentException)
            {
            }
        }

        return list;
    }
    public static List<string> PaseToStringList(string str)
    {
        List<string> list = new List<string>();
        // Mirror of the parser above: a piece is kept when parsing throws or gives an undefined
        // number, so only valid weapon types are excluded.
        foreach (var item in str.Split(','))
        {
            try
            {
                WeaponType weaponType = (WeaponType)Enum.Parse(typeof(WeaponType), item);
                if (!Enum.IsDefined(typeof(WeaponType), weaponType))
                {
                    list.Add(item);
                }
            }
            catch (ArgumentException)
            {
                list.Add(item);
            }
        }

        return list;
    }
}
