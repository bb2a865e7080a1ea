// Stand-in for UniRx (not here): AddTo, tying a subscription to a CompositeDisposable or to the
// life of a GameObject/Component (disposed in the first frame after it is destroyed).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            if (disposable == null) throw new ArgumentNullException("disposable");
            if (container == null) throw new ArgumentNullException("container");
            container.Add(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (disposable == null) throw new ArgumentNullException("disposable");
            if (gameObject == null) { disposable.Dispose(); return disposable; }
            WatchUntilDestroyed(gameObject, disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            if (disposable == null) throw new ArgumentNullException("disposable");
            if (component == null) { disposable.Dispose(); return disposable; }
            WatchUntilDestroyed(component.gameObject, disposable);
            return disposable;
        }

        /// <summary>
        /// This polls the owner every frame and disposes in the first frame after it is destroyed,
        /// unlike UniRx, which adds a destroy-trigger component to the object and disposes from its
        /// OnDestroy.
        /// </summary>
        private static void WatchUntilDestroyed(GameObject owner, IDisposable disposable)
        {
            IDisposable watcher = null;
            watcher = FrameLoop.EveryFrame(() =>
            {
                if (owner != null) return; // Unity null: destroyed
                watcher.Dispose();
                disposable.Dispose();
            });
        }
    }
}
