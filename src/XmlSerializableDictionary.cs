using System;
using System.Collections.Generic;

/// <summary>
/// Dictionary kept in save files. It is a plain Dictionary, so JSON writes it as an object.
/// </summary>
[Serializable]
public class XmlSerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
{
    public XmlSerializableDictionary()
    {
    }

    public XmlSerializableDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary)
    {
    }
}
