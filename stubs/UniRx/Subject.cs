// Stand-in for UniRx (not here): Subject<T>, a stream the owner pushes values into.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public sealed class Subject<T> : IObserver<T>, IObservable<T>, IDisposable
    {
        private List<IObserver<T>> _observers = new List<IObserver<T>>();
        private bool _stopped;

        public void OnNext(T value)
        {
            if (_stopped) return;
            foreach (var o in _observers.ToArray()) o.OnNext(value);
        }

        public void OnError(Exception error)
        {
            if (_stopped) return;
            _stopped = true;
            var list = _observers.ToArray();
            _observers.Clear();
            foreach (var o in list) o.OnError(error);
        }

        public void OnCompleted()
        {
            if (_stopped) return;
            _stopped = true;
            var list = _observers.ToArray();
            _observers.Clear();
            foreach (var o in list) o.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            // After OnError, a late subscriber still gets OnCompleted here, while UniRx's Subject
            // hands it the stored error through OnError.
            if (_stopped) { observer.OnCompleted(); return Disposable.Empty; }
            _observers.Add(observer);
            return Disposable.Create(() => _observers.Remove(observer));
        }

        public void Dispose()
        {
            _stopped = true;
            _observers.Clear();
        }
    }
}
