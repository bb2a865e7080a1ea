using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs actions queued from other threads on the main thread: the instance in the first scene
/// lives across scene loads and runs the queue each frame.
/// </summary>
public class DoOnMainThread : MonoBehaviour
{
    private static readonly Queue<Action> _actions = new Queue<Action>();

    public static void AddAction(Action action)
    {
        lock (_actions)
            _actions.Enqueue(action);
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        while (true)
        {
            Action action;
            lock (_actions)
            {
                if (_actions.Count == 0)
                    return;
                action = _actions.Dequeue();
            }
            action();
        }
    }
}
