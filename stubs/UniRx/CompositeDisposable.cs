// Stand-in for UniRx (not here): CompositeDisposable and Disposable helpers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    public interface ICancelable : IDisposable
    {
        bool IsDisposed { get; }
    }

    /// <summary>
    /// A group of disposables: Clear disposes and removes them all (the group stays usable),
    /// Dispose does the same and disposes anything added later at once.
    /// </summary>
    public sealed class CompositeDisposable : ICollection<IDisposable>, ICancelable
    {
        /// <summary>
        /// The list is changed without any lock, unlike UniRx, whose CompositeDisposable guards
        /// each change with a lock, so calls from several threads at once are not kept apart here.
        /// </summary>
        private readonly List<IDisposable> _items = new List<IDisposable>();
        private bool _disposed;

        public CompositeDisposable() { }

        public CompositeDisposable(params IDisposable[] disposables)
        {
            _items.AddRange(disposables);
        }

        public bool IsDisposed { get { return _disposed; } }
        public int Count { get { return _items.Count; } }
        public bool IsReadOnly { get { return false; } }

        public void Add(IDisposable item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (_disposed) { item.Dispose(); return; }
            _items.Add(item);
        }

        public bool Remove(IDisposable item)
        {
            if (item == null) throw new ArgumentNullException("item");
            bool removed = _items.Remove(item);
            if (removed) item.Dispose();
            return removed;
        }

        public void Clear()
        {
            var copy = _items.ToArray();
            _items.Clear();
            foreach (var d in copy) d.Dispose();
        }

        public void Dispose()
        {
            _disposed = true;
            Clear();
        }

        public bool Contains(IDisposable item) { return _items.Contains(item); }
        public void CopyTo(IDisposable[] array, int arrayIndex) { _items.CopyTo(array, arrayIndex); }
        public IEnumerator<IDisposable> GetEnumerator() { return new List<IDisposable>(_items).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = new ActionDisposable(null);

        public static IDisposable Create(Action disposeAction)
        {
            return new ActionDisposable(disposeAction);
        }

        private sealed class ActionDisposable : ICancelable
        {
            private Action _action;
            private bool _disposed;

            public ActionDisposable(Action action) { _action = action; }

            public bool IsDisposed { get { return _disposed; } }

            public void Dispose()
            {
                if (_disposed) return;
                _disposed = true;
                var a = _action;
                _action = null;
                if (a != null) a();
            }
        }
    }
}
