// Stand-in for SimpleJSON (not here) as the promo SDK embeds it under its own namespace: the JSONNode
// base that the SDK's JSONArray/JSONClass (src/PelteTra) derive from.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PelteTra.Unity.Api
{
    public abstract class JSONNode
    {
        public virtual JSONNode this[int aIndex] { get { return null; } set { } }

        public virtual JSONNode this[string aKey] { get { return null; } set { } }

        public virtual string Value { get { return ""; } set { } }

        public virtual int Count { get { return 0; } }

        public virtual void Add(string aKey, JSONNode aItem) { }

        public virtual void Add(JSONNode aItem) { Add("", aItem); }

        public virtual JSONNode Remove(string aKey) { return null; }

        public virtual JSONNode Remove(int aIndex) { return null; }

        public virtual JSONNode Remove(JSONNode aNode) { return aNode; }

        public virtual IEnumerable<JSONNode> Children { get { yield break; } }

        /// <summary>This node and all nodes below it.</summary>
        public IEnumerable<JSONNode> DeepChildren
        {
            get
            {
                foreach (var c in Children)
                    foreach (var d in c.DeepChildren)
                        yield return d;
            }
        }

        public override string ToString() { return "JSONNode"; }

        public virtual string ToString(string aPrefix) { return "JSONNode"; }

        public virtual string ToJSON(int prefix) { return "JSONNode"; }

        public virtual void Serialize(BinaryWriter aWriter) { }

        /// <summary>Escapes a string for a JSON string literal.</summary>
        public static string Escape(string aText)
        {
            var sb = new StringBuilder();
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        public override bool Equals(object obj) { return ReferenceEquals(this, obj); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static bool operator ==(JSONNode a, object b)
        {
            if (b == null && a is JSONLazyCreator) return true;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b) { return !(a == b); }
    }

    /// <summary>
    /// What an indexer gives for a missing entry: it compares equal to null and reads as an empty
    /// value. (Writing through it would need the SDK's JSONArray/JSONClass, which are in the game
    /// assembly; nothing writes through it, so it only reads.)
    /// </summary>
    public class JSONLazyCreator : JSONNode
    {
        private readonly JSONNode m_Node;
        private readonly string m_Key;

        public JSONLazyCreator(JSONNode aNode)
        {
            m_Node = aNode;
        }

        public JSONLazyCreator(JSONNode aNode, string aKey)
        {
            m_Node = aNode;
            m_Key = aKey;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return true;
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode() { return 0; }

        public override string ToString() { return ""; }

        public override string ToString(string aPrefix) { return ""; }

        public override string ToJSON(int prefix) { return "\"\""; }
    }
}
