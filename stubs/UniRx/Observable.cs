// Stand-in for UniRx (not here): Observable factories and the operators the game calls
// (EveryUpdate, Interval, Timer, SampleFrame, First), on engine frames and engine time.
using System;

namespace UniRx
{
    public static partial class Observable
    {
        /// <summary>Emits 0, 1, 2, ... once per engine frame.</summary>
        public static IObservable<long> EveryUpdate()
        {
            return Create<long>(observer =>
            {
                long count = 0;
                return FrameLoop.EveryFrame(() => observer.OnNext(count++));
            });
        }

        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return Timer(dueTime, Scheduler.MainThread);
        }

        /// <summary>Emits 0 once dueTime has passed on the scheduler's clock, then completes.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime, IScheduler scheduler)
        {
            return Create<long>(observer => scheduler.Schedule(dueTime, () =>
            {
                observer.OnNext(0);
                observer.OnCompleted();
            }));
        }

        public static IObservable<long> Interval(TimeSpan period)
        {
            return Interval(period, Scheduler.MainThread);
        }

        /// <summary>Emits 0, 1, 2, ... each time period passes on the scheduler's clock.</summary>
        public static IObservable<long> Interval(TimeSpan period, IScheduler scheduler)
        {
            return Create<long>(observer =>
            {
                var fs = scheduler as FrameScheduler;
                // Only a FrameScheduler is accepted here, and any other scheduler throws
                // NotSupportedException, unlike UniRx, whose Interval runs on any IScheduler.
                if (fs == null) throw new NotSupportedException("Interval needs a main-thread scheduler");
                float step = (float)period.TotalSeconds;
                long count = 0;
                var item = new FrameLoop.Item(fs, fs.Clock + step, () => observer.OnNext(count++));
                item.Repeat = () =>
                {
                    item.Due += step;
                    if (item.Due < fs.Clock) item.Due = fs.Clock; // behind by more than a period: next frame
                    return true;
                };
                FrameLoop.Add(item);
                return item;
            });
        }

        /// <summary>Every frameCount frames, emits the latest value the source gave since the last sample.</summary>
        public static IObservable<T> SampleFrame<T>(this IObservable<T> source, int frameCount)
        {
            return Create<T>(observer =>
            {
                T latest = default(T);
                bool has = false;
                int frames = 0;
                var upstream = source.Subscribe(new AnonymousObserver<T>(
                    x => { latest = x; has = true; }, observer.OnError, () => { }));
                var ticker = FrameLoop.EveryFrame(() =>
                {
                    if (++frames < frameCount) return;
                    frames = 0;
                    if (!has) return;
                    has = false;
                    observer.OnNext(latest);
                });
                return new CompositeDisposable(upstream, ticker);
            });
        }

        /// <summary>The first value, then completion; the source subscription is dropped.</summary>
        public static IObservable<T> First<T>(this IObservable<T> source)
        {
            return Create<T>(observer =>
            {
                bool done = false;
                var upstream = new SingleAssignment();
                upstream.Set(source.Subscribe(new AnonymousObserver<T>(x =>
                {
                    if (done) return;
                    done = true;
                    upstream.Dispose();
                    observer.OnNext(x);
                    observer.OnCompleted();
                }, e => { if (!done) { done = true; observer.OnError(e); } },
                () => { if (!done) { done = true; observer.OnError(new InvalidOperationException("sequence is empty")); } })));
                return upstream;
            });
        }

        internal static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe)
        {
            return new AnonymousObservable<T>(subscribe);
        }

        private sealed class AnonymousObservable<T> : IObservable<T>
        {
            private readonly Func<IObserver<T>, IDisposable> _subscribe;

            public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { _subscribe = subscribe; }

            public IDisposable Subscribe(IObserver<T> observer)
            {
                // The observer stops receiving once completed, failed or disposed.
                var guard = new GuardObserver<T>(observer);
                guard.SetInner(_subscribe(guard));
                return guard;
            }
        }

        private sealed class GuardObserver<T> : IObserver<T>, IDisposable
        {
            private IObserver<T> _target;
            private IDisposable Inner;
            private bool _disposed;

            public void SetInner(IDisposable inner)
            {
                if (_disposed) { if (inner != null) inner.Dispose(); }
                else Inner = inner;
            }

            public GuardObserver(IObserver<T> target) { _target = target; }

            public void OnNext(T value) { var t = _target; if (t != null) t.OnNext(value); }

            public void OnError(Exception error)
            {
                var t = _target;
                if (t == null) return;
                Dispose();
                t.OnError(error);
            }

            public void OnCompleted()
            {
                var t = _target;
                if (t == null) return;
                Dispose();
                t.OnCompleted();
            }

            public void Dispose()
            {
                _disposed = true;
                _target = null;
                var i = Inner;
                Inner = null;
                if (i != null) i.Dispose();
            }
        }

        /// <summary>Holds a subscription that may be disposed before it is known.</summary>
        private sealed class SingleAssignment : IDisposable
        {
            private IDisposable _inner;
            private bool _disposed;

            public void Set(IDisposable d)
            {
                if (_disposed) d.Dispose(); else _inner = d;
            }

            public void Dispose()
            {
                _disposed = true;
                var i = _inner;
                _inner = null;
                if (i != null) i.Dispose();
            }
        }
    }

    internal sealed class AnonymousObserver<T> : IObserver<T>
    {
        private readonly Action<T> _onNext;
        private readonly Action<Exception> _onError;
        private readonly Action _onCompleted;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            _onNext = onNext; _onError = onError; _onCompleted = onCompleted;
        }

        public void OnNext(T value) { _onNext(value); }
        public void OnError(Exception error) { _onError(error); }
        public void OnCompleted() { _onCompleted(); }
    }

    /// <summary>UniRx's Subscribe overloads taking delegates. An error with no handler is thrown.</summary>
    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source)
        {
            return source.Subscribe(new AnonymousObserver<T>(x => { }, e => { throw e; }, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, e => { throw e; }, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, onError, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, e => { throw e; }, onCompleted));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, onError, onCompleted));
        }
    }
}
