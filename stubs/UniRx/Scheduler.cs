// Stand-in for UniRx (not here): schedulers. MainThread runs on engine frames and scaled game
// time (Time.time), MainThreadIgnoreTimeScale on unscaled time (Time.unscaledTime).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public interface IScheduler
    {
        DateTimeOffset Now { get; }
        IDisposable Schedule(Action action);
        IDisposable Schedule(TimeSpan dueTime, Action action);
    }

    public static class Scheduler
    {
        public static readonly IScheduler MainThread = new FrameScheduler(false);
        public static readonly IScheduler MainThreadIgnoreTimeScale = new FrameScheduler(true);
    }

    /// <summary>
    /// Runs scheduled work on the engine's frames: a due action runs in the first frame
    /// (UnityEngine.Engine.OnUpdate) whose clock has reached its due time.
    /// </summary>
    internal sealed class FrameScheduler : IScheduler
    {
        private readonly bool _unscaled;

        public FrameScheduler(bool unscaled) { _unscaled = unscaled; }

        public float Clock { get { return _unscaled ? Time.unscaledTime : Time.time; } }

        public DateTimeOffset Now { get { return DateTimeOffset.UtcNow; } }

        public IDisposable Schedule(Action action)
        {
            return Schedule(TimeSpan.Zero, action);
        }

        public IDisposable Schedule(TimeSpan dueTime, Action action)
        {
            var item = new FrameLoop.Item(this, Clock + (float)dueTime.TotalSeconds, action);
            FrameLoop.Add(item);
            return item;
        }
    }

    /// <summary>
    /// The per-frame pump shared by the UniRx stand-in: timed items, per-frame callbacks and
    /// AddTo(GameObject/Component) watchers. Subscribes itself to Engine.OnUpdate whenever work
    /// is added (re-subscribing after an engine reset). An exception in a callback is logged
    /// and ends that item, as an exception ends a UniRx stream's coroutine in Unity.
    /// </summary>
    internal static class FrameLoop
    {
        internal sealed class Item : ICancelable
        {
            public readonly FrameScheduler Scheduler;   // null: runs every frame
            public float Due;
            public readonly Action Action;
            public Func<bool> Repeat;                   // periodic: returns true to run again (Due updated by it)
            public bool Disposed;

            public Item(FrameScheduler scheduler, float due, Action action)
            {
                Scheduler = scheduler; Due = due; Action = action;
            }

            public bool IsDisposed { get { return Disposed; } }
            public void Dispose() { Disposed = true; }
        }

        private static readonly List<Item> _items = new List<Item>();
        private static float _lastTime = float.MinValue;

        public static void Add(Item item)
        {
            DropAfterReset();
            _items.Add(item);
            Hook();
        }

        /// <summary>The engine clock only goes back after Engine.Reset: the old world's work is dropped.</summary>
        private static void DropAfterReset()
        {
            if (Time.unscaledTime < _lastTime) _items.Clear();
            _lastTime = Time.unscaledTime;
        }

        private static void Hook()
        {
            Engine.OnUpdate -= Tick;
            Engine.OnUpdate += Tick;
        }

        /// <summary>Runs action once per frame until the returned handle is disposed.</summary>
        public static IDisposable EveryFrame(Action action)
        {
            var item = new Item(null, 0f, action);
            Add(item);
            return item;
        }

        private static void Tick()
        {
            DropAfterReset();

            var snapshot = _items.ToArray();
            foreach (var item in snapshot)
            {
                if (item.Disposed) continue;
                if (item.Scheduler != null && item.Scheduler.Clock < item.Due) continue;
                bool again = item.Scheduler == null;
                try
                {
                    item.Action();
                    if (item.Repeat != null && !item.Disposed) again = item.Repeat();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    again = false;
                }
                if (!again) item.Disposed = true;
            }
            _items.RemoveAll(i => i.Disposed);
        }
    }
}
