/*
 * Implements the object kind of JSONNode as a dictionary from key to child node. Lookups by key
 * return a JSONLazyCreator that carries the key when the key is absent. Lookups by position go
 * through ElementAt, so they follow the dictionary's enumeration order and walk the entries on
 * each call. Remove can take a key, a position or the node itself. The text forms and Serialize
 * enumerate the same entries and pass each value to that value's own method.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PelteTra.Unity.Api
{
  public class JSONClass : JSONNode, System.Collections.IEnumerable
  {
    private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();
    
    public JSONClass()
    {
    }

    public override JSONNode this[string aKey]
    {
      get
      {
        // A missing key does not throw. It yields a JSONLazyCreator that remembers both this
        // object and the key.
        return this.m_Dict.ContainsKey(aKey) ? this.m_Dict[aKey] : new JSONLazyCreator(this, aKey);
      }
      set
      {
        if (this.m_Dict.ContainsKey(aKey))
          this.m_Dict[aKey] = value;
        else
          this.m_Dict.Add(aKey, value);
      }
    }

    public override JSONNode this[int aIndex]
    {
      get
      {
        // Unlike JSONArray, an out-of-range position returns null here rather than a lazy creator.
        return aIndex < 0 || aIndex >= this.m_Dict.Count ? null : this.m_Dict.ElementAt(aIndex).Value;
      }
      set
      {
        // An out-of-range write is silently ignored. Only an existing entry's value can be
        // replaced by position.
        if (aIndex < 0 || aIndex >= this.m_Dict.Count)
          return;
        string key = this.m_Dict.ElementAt(aIndex).Key;
        this.m_Dict[key] = value;
      }
    }

    public override int Count
    {
      get
      {
        return this.m_Dict.Count;
      }
    }

    public override void Add(string aKey, JSONNode aItem)
    {
      // A null or empty key is replaced by a fresh Guid string. Keyless items are therefore kept
      // as separate entries instead of overwriting each other.
      if (!string.IsNullOrEmpty(aKey))
      {
        if (this.m_Dict.ContainsKey(aKey))
          this.m_Dict[aKey] = aItem;
        else
          this.m_Dict.Add(aKey, aItem);
      }
      else
        this.m_Dict.Add(Guid.NewGuid().ToString(), aItem);
    }

    public override JSONNode Remove(string aKey)
    {
      if (!this.m_Dict.ContainsKey(aKey))
        return null;
      JSONNode node = this.m_Dict[aKey];
      this.m_Dict.Remove(aKey);
      return node;
    }

    public override JSONNode Remove(int aIndex)
    {
      if (aIndex < 0 || aIndex >= this.m_Dict.Count)
        return null;
      KeyValuePair<string, JSONNode> keyValuePair = this.m_Dict.ElementAt(aIndex);
      this.m_Dict.Remove(keyValuePair.Key);
      return keyValuePair.Value;
    }

    public override JSONNode Remove(JSONNode aNode)
    {
      try
      {
        // Matches by reference, not by equality. First throws when nothing matches, and the catch
        // turns that into a null return.
        KeyValuePair<string, JSONNode> keyValuePair = this.m_Dict.Where(k => (object) k.Value == (object) aNode).First();
        this.m_Dict.Remove(keyValuePair.Key);
        return aNode;
      }
      catch
      {
        return null;
      }
    }

    public override IEnumerable<JSONNode> Children
    {
      get
      {
        foreach (KeyValuePair<string, JSONNode> N in this.m_Dict)
          yield return N.Value;
      }
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
      // Unlike Children, which yields only values, this enumerator yields the key-value pairs.
      foreach (KeyValuePair<string, JSONNode> N in this.m_Dict)
        yield return N;
    }

    public override string ToString()
    {
      string str = "{";
      foreach (KeyValuePair<string, JSONNode> keyValuePair in this.m_Dict)
      {
        // Starts from "{", which is 1 character long, so the comma check passes only after the
        // first pair is written.
        if (str.Length > 2)
          str += ", ";
        str = str + "\"" + JSONNode.Escape(keyValuePair.Key) + "\":" + keyValuePair.Value.ToString();
      }
      return str + "}";
    }

    public override string ToString(string aPrefix)
    {
      string str = "{ ";
      foreach (KeyValuePair<string, JSONNode> keyValuePair in this.m_Dict)
      {
        if (str.Length > 3)
          str += ", ";
        str = str + "\n" + aPrefix + "   ";
        str = str + "\"" + JSONNode.Escape(keyValuePair.Key) + "\" : " + keyValuePair.Value.ToString(aPrefix + "   ");
      }
      return str + "\n" + aPrefix + "}";
    }

    public override string ToJSON(int prefix)
    {
      string indent = new string(' ', (prefix + 1) * 2);
      string str = "{ ";
      foreach (KeyValuePair<string, JSONNode> keyValuePair in this.m_Dict)
      {
        if (str.Length > 3)
          str += ", ";
        str = str + "\n" + indent;
        // Each pair is written as the escaped key in quotes, a colon and space, then the value
        // rendered one level deeper.
        str += string.Format("\"{0}\": {1}", JSONNode.Escape(keyValuePair.Key), keyValuePair.Value.ToJSON(prefix + 1));
      }
      return str + "\n" + indent + "}";
    }

    public override void Serialize(BinaryWriter aWriter)
    {
      // Writes tag 2, then the count, then for each entry the key as a BinaryWriter string
      // followed by that value's own serialized form.
      aWriter.Write(2);
      aWriter.Write(this.m_Dict.Count);
      foreach (string key in this.m_Dict.Keys)
      {
        aWriter.Write(key);
        this.m_Dict[key].Serialize(aWriter);
      }
    }
  }
}
