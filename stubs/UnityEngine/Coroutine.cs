// Stand-in for UnityEngine's Coroutine and the coroutine scheduler (Unity is not here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { None, NextFrame, Seconds, EndOfFrame, Routine, Async }

        static readonly List<Coroutine> s_All = new List<Coroutine>();

        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal bool m_Done;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        Wait m_Wait;
        int m_ResumeFrame;
        double m_ResumeTime;
        object m_WaitOn;

        Coroutine() { }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (Object.IsNull(owner) || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (owner != null ? owner.name : "") + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_All.Add(co);
            co.Step();
            return co;
        }

        void Step()
        {
            while (true)
            {
                if (m_Done) return;
                if (m_Stack.Count == 0) { Finish(); return; }
                var top = m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, m_Owner); Finish(); return; }
                if (m_Done) return;
                if (!moved) { m_Stack.Pop(); continue; }
                var y = top.Current;
                switch (y)
                {
                    case null: m_Wait = Wait.NextFrame; m_ResumeFrame = Time.frameCount + 1; return;
                    case WaitForSeconds w: m_Wait = Wait.Seconds; m_ResumeTime = Time.s_Time + w.m_Seconds; return;
                    case WaitForEndOfFrame _: m_Wait = Wait.EndOfFrame; return;
                    case Coroutine c: m_Wait = Wait.Routine; m_WaitOn = c; if (c.m_Done) continue; return;
                    case AsyncOperation a: m_Wait = Wait.Async; m_WaitOn = a; if (a.isDone) continue; return;
                    case IEnumerator e: m_Stack.Push(e); continue;   // nested routine, CustomYieldInstruction too
                    default: m_Wait = Wait.NextFrame; m_ResumeFrame = Time.frameCount + 1; return;
                }
            }
        }

        void Finish() { m_Done = true; m_Stack.Clear(); s_All.Remove(this); }

        bool OwnerGone => Object.IsNull(m_Owner) || !m_Owner.m_GameObject.activeInHierarchy;

        bool Ready()
        {
            switch (m_Wait)
            {
                case Wait.NextFrame: return Time.frameCount >= m_ResumeFrame;
                case Wait.Seconds: return Time.s_Time + 1e-6 >= m_ResumeTime;
                case Wait.Routine: return ((Coroutine)m_WaitOn).m_Done;
                case Wait.Async: return ((AsyncOperation)m_WaitOn).isDone;
                default: return false;
            }
        }

        // after Update: every routine whose wait is over
        internal static void RunPass(bool endOfFrame)
        {
            foreach (var co in s_All.ToArray())
            {
                if (co.m_Done) continue;
                if (co.OwnerGone) { co.Finish(); continue; }
                if (endOfFrame ? co.m_Wait == Wait.EndOfFrame : co.Ready()) co.Step();
            }
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine, Coroutine co, string methodName)
        {
            foreach (var c in s_All.ToArray())
                if (c.m_Owner == (object)owner && (c == co || (routine != null && c.m_Root == routine) || (methodName != null && c.m_MethodName == methodName)))
                    c.Finish();
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var c in s_All.ToArray()) if (ReferenceEquals(c.m_Owner, owner)) c.Finish();
        }

        internal static void Clear() { foreach (var c in s_All.ToArray()) c.Finish(); s_All.Clear(); }
    }
}
