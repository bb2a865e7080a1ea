using System;
using System.Collections.Generic;

/// <summary>
/// Type-keyed event bus. A listener runs for events of exactly the type it was added for; adding
/// the same listener twice keeps one entry, and removing an unknown listener does nothing.
/// </summary>
public class Events
{
    public static readonly Events instance = new Events();

    private readonly Dictionary<Type, List<Delegate>> _listeners = new Dictionary<Type, List<Delegate>>();

    public void AddListener<T>(Action<T> listener) where T : GameEvent
    {
        if (listener == null)
            return;
        List<Delegate> list;
        if (!_listeners.TryGetValue(typeof(T), out list))
        {
            list = new List<Delegate>();
            _listeners.Add(typeof(T), list);
        }
        if (!list.Contains(listener))
            list.Add(listener);
    }

    public void RemoveListener<T>(Action<T> listener) where T : GameEvent
    {
        if (listener == null)
            return;
        List<Delegate> list;
        if (_listeners.TryGetValue(typeof(T), out list))
            list.Remove(listener);
    }

    public void Raise(GameEvent e)
    {
        if (e == null)
            return;
        List<Delegate> list;
        if (!_listeners.TryGetValue(e.GetType(), out list))
            return;
        // A copy, so listeners may add or remove listeners while the event is delivered.
        foreach (Delegate listener in list.ToArray())
        {
            // Removed by an earlier listener of this delivery.
            if (!list.Contains(listener))
                continue;
            // A listener whose object has been destroyed is dropped instead of called.
            UnityEngine.Object target = listener.Target as UnityEngine.Object;
            if (listener.Target is UnityEngine.Object && target == null)
            {
                list.Remove(listener);
                continue;
            }
            try
            {
                listener.DynamicInvoke(e);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Logged as the engine logs a failing message; the other listeners still run.
                UnityEngine.Debug.LogException(ex.InnerException);
            }
        }
    }
}
