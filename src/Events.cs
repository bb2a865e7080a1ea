using System;
using System.Collections.Generic;

/// <summary>
/// Type-keyed event bus. A listener runs for events of exactly the type it was added for; adding
/// the same listener twice keeps one entry, and removing an unknown listener does nothing.
/// </summary>
public class Events
{
    public static readonly Events instance = new Events();

    private readonly Dictionary<Type, Action<GameEvent>> _delegates = new Dictionary<Type, Action<GameEvent>>();
    private readonly Dictionary<Delegate, Action<GameEvent>> _lookup = new Dictionary<Delegate, Action<GameEvent>>();

    public void AddListener<T>(Action<T> listener) where T : GameEvent
    {
        if (_lookup.ContainsKey(listener))
            return;
        Action<GameEvent> internalDelegate = e => listener((T)e);
        _lookup[listener] = internalDelegate;
        Action<GameEvent> current;
        _delegates.TryGetValue(typeof(T), out current);
        _delegates[typeof(T)] = current + internalDelegate;
    }

    public void RemoveListener<T>(Action<T> listener) where T : GameEvent
    {
        Action<GameEvent> internalDelegate;
        if (!_lookup.TryGetValue(listener, out internalDelegate))
            return;
        _lookup.Remove(listener);
        Action<GameEvent> current = _delegates[typeof(T)] - internalDelegate;
        if (current == null)
            _delegates.Remove(typeof(T));
        else
            _delegates[typeof(T)] = current;
    }

    public void Raise(GameEvent e)
    {
        Action<GameEvent> handlers;
        if (_delegates.TryGetValue(e.GetType(), out handlers))
            handlers(e);
    }
}
