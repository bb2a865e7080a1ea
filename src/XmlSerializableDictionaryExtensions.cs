/// <summary>
/// Copy helper for XmlSerializableDictionary.
/// </summary>
public static class XmlSerializableDictionaryExtensions
{
    /// <summary>
    /// A new dictionary with the same entries; the values themselves are not copied.
    /// </summary>
    public static XmlSerializableDictionary<TKey, TValue> Clone<TKey, TValue>(this XmlSerializableDictionary<TKey, TValue> dictionary)
    {
        return new XmlSerializableDictionary<TKey, TValue>(dictionary);
    }
}
