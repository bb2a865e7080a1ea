// Stand-in for UnityEngine's ScriptableObject (Unity is not here).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Lifecycle.Create(type);
            so.name = "";
            return so;
        }
    }
}
