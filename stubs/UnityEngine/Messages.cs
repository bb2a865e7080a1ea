// Stand-in for Unity's message dispatch (Awake, Update... found by reflection; Unity is not here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class MessageSet
    {
        public MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy,
            OnApplicationPause, OnApplicationQuit, OnApplicationFocus, OnTriggerEnter, OnTriggerExit;
    }

    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, MessageSet> s_Sets = new Dictionary<Type, MessageSet>();

        public static MessageSet For(Type t)
        {
            if (s_Sets.TryGetValue(t, out var s)) return s;
            s = new MessageSet
            {
                Awake = FindMethod(t, "Awake", 0), OnEnable = FindMethod(t, "OnEnable", 0), Start = FindMethod(t, "Start", 0),
                Update = FindMethod(t, "Update", 0), FixedUpdate = FindMethod(t, "FixedUpdate", 0), LateUpdate = FindMethod(t, "LateUpdate", 0),
                OnDisable = FindMethod(t, "OnDisable", 0), OnDestroy = FindMethod(t, "OnDestroy", 0),
                OnApplicationPause = FindMethod(t, "OnApplicationPause", typeof(bool)), OnApplicationQuit = FindMethod(t, "OnApplicationQuit", 0),
                OnApplicationFocus = FindMethod(t, "OnApplicationFocus", typeof(bool)),
                OnTriggerEnter = FindMethod(t, "OnTriggerEnter", typeof(Collider)), OnTriggerExit = FindMethod(t, "OnTriggerExit", typeof(Collider)),
            };
            s_Sets[t] = s;
            return s;
        }

        // most derived declaration wins; private methods of base classes count too (as in Unity)
        public static MethodInfo FindMethod(Type t, string name, int paramCount)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var m in t.GetMethods(Flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == paramCount) return m;
            return null;
        }
        static MethodInfo FindMethod(Type t, string name, Type param)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                var m = t.GetMethod(name, Flags, null, new[] { param }, null);
                if (m != null) return m;
            }
            return null;
        }

        public static object Call(MonoBehaviour mb, MethodInfo m, object[] args = null)
        {
            if (m == null) return null;
            try
            {
                var r = m.Invoke(mb, args);
                // Any message method that returns an IEnumerator is started as a coroutine here,
                // Awake and OnEnable included, though Unity does not run those two as coroutines.
                if (r is IEnumerator e && !mb.m_Destroyed) mb.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, mb); }
            catch (Exception e) { Debug.LogException(e, mb); }
            return null;
        }
    }
}
