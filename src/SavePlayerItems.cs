/*
 * A serializable inventory entry keyed by template id. The item name and the ItemTemplate are
 * looked up in ParseObjects only when needed, and kept in NonSerialized fields.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class SavePlayerItems {
	public int itemTemplateId;
	public int itemObjectId;
	public int itemCount;
	public int itemDurability;
    public bool isEquipped;

    //serialize
    [NonSerialized]
    ItemTemplate _itemInfo;
    [NonSerialized]
    string _itemName = string.Empty;

    public SavePlayerItems() { }

    /// <summary>
    /// Builds a split copy: the object id resets to 0, the count is the one given, and the name
    /// getter resolves the source name into the copy.
    /// </summary>
    public SavePlayerItems(SavePlayerItems item, int count)
    {
        this.itemTemplateId = item.itemTemplateId;
        this.itemName = item.itemName;
        this.itemObjectId = 0;
        this.itemCount = count;
        this.itemDurability = item.itemDurability;
        this.isEquipped = item.isEquipped;
    }

    public string itemName
	{
        get
        {
            // A null or empty name is not cached, so each read looks up the template again.
            if ( _itemName != string.Empty && _itemName != null )
            {
                return _itemName;
            }
            else
            {
                return ParseObjects.instance.items.GetTemplate( itemTemplateId ).itemName;
            }
        }
        set
        { this._itemName = value; }
	}

    public ItemTemplate itemInfo
    {
        get
        {
            // The template is cached after the first lookup; a null result is looked up again on
            // the next read.
            if( _itemInfo == null )
            {
                _itemInfo = ParseObjects.instance.items.GetTemplate( itemTemplateId );
            }
            return _itemInfo;
	    }
	    set { this._itemInfo = value; }
    }

    public override string ToString()
    {
        string s = string.Empty;
        s += " itemTemplateId " + this.itemTemplateId;
        s += " itemObjectId " + this.itemObjectId;
        s += " itemCount " + this.itemCount;
        s += " itemDurability " + this.itemDurability;
        s += " isEquipped " + this.isEquipped;
        return s;
    }
}
