/*
 * Implements the array kind of JSONNode on top of a list of child nodes, keeping them in insertion
 * order. Reading a position past either end yields a JSONLazyCreator tied to this array, while
 * writing past either end appends. String keys are ignored, so keyed adds also append. The three
 * text forms and the binary Serialize all walk the list in order and delegate each child to that
 * child's own method of the same kind.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace PelteTra.Unity.Api
{
  public class JSONArray : JSONNode, System.Collections.IEnumerable
  {
    private List<JSONNode> m_List = new List<JSONNode>();
    
    public JSONArray()
    {
    }
    
    public override JSONNode this[int aIndex]
    {
      get
      {
        // An out-of-range read, such as index 5 on a 3-item list or index -1, returns a
        // JSONLazyCreator bound to this array instead of throwing.
        return aIndex < 0 || aIndex >= this.m_List.Count ? new JSONLazyCreator(this) : this.m_List[aIndex];
      }
      set
      {
        // Any out-of-range write, including -1, appends. For example, a[10] = x on a 3-item list
        // stores x at index 3.
        if (aIndex < 0 || aIndex >= this.m_List.Count)
          this.m_List.Add(value);
        else
          this.m_List[aIndex] = value;
      }
    }

    /// <summary>
    /// Arrays have no keys: a read returns a lazy creator, and a write appends whatever the key.
    /// </summary>
    public override JSONNode this[string aKey]
    {
      get
      {
        return new JSONLazyCreator(this);
      }
      set
      {
        this.m_List.Add(value);
      }
    }

    public override int Count
    {
      get
      {
        return this.m_List.Count;
      }
    }

    public override void Add(string aKey, JSONNode aItem)
    {
      this.m_List.Add(aItem);
    }

    public override JSONNode Remove(int aIndex)
    {
      if (aIndex < 0 || aIndex >= this.m_List.Count)
        return null;
      JSONNode node = this.m_List[aIndex];
      this.m_List.RemoveAt(aIndex);
      return node;
    }

    public override JSONNode Remove(JSONNode aNode)
    {
      // Returns the argument whether or not it was found. List.Remove drops only the first equal
      // entry.
      this.m_List.Remove(aNode);
      return aNode;
    }

    public override IEnumerable<JSONNode> Children
    {
      get
      {
        foreach (JSONNode N in this.m_List)
          yield return N;
      }
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
      foreach (JSONNode N in this.m_List)
        yield return N;
    }

    public override string ToString()
    {
      string str = "[ ";
      foreach (JSONNode node in this.m_List)
      {
        if (str.Length > 2)
          str += ", ";
        str += node.ToString();
      }
      return str + " ]";
    }

    public override string ToString(string aPrefix)
    {
      string str = "[ ";
      foreach (JSONNode node in this.m_List)
      {
        // The opening "[ " is 2 characters long, so the length passes 3 only after the first item
        // is written. That puts a comma before every item but the first.
        if (str.Length > 3)
          str += ", ";
        str = str + "\n" + aPrefix + "   ";
        str += node.ToString(aPrefix + "   ");
      }
      return str + "\n" + aPrefix + "]";
    }

    public override string ToJSON(int prefix)
    {
      // Uses two spaces per level, one level deeper than prefix: prefix 0 gives 2 spaces and
      // prefix 1 gives 4.
      string indent = new string(' ', (prefix + 1) * 2);
      string str = "[ ";
      foreach (JSONNode node in this.m_List)
      {
        if (str.Length > 3)
          str += ", ";
        str = str + "\n" + indent;
        str += node.ToJSON(prefix + 1);
      }
      return str + "\n" + indent + "]";
    }

    public override void Serialize(BinaryWriter aWriter)
    {
      // Writes the int tag 1 for an array, then the count, then each child in order. JSONClass
      // writes tag 2.
      aWriter.Write(1);
      aWriter.Write(this.m_List.Count);
      for (int index = 0; index < this.m_List.Count; ++index)
        this.m_List[index].Serialize(aWriter);
    }
  }
}
