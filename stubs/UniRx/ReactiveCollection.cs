// Stand-in for UniRx (not here): ReactiveCollection<T>, a Collection<T> (the game only fills,
// clears and serializes it; no change streams are observed).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UniRx
{
    [Serializable]
    public class ReactiveCollection<T> : Collection<T>
    {
        public ReactiveCollection() { }

        public ReactiveCollection(IEnumerable<T> collection)
        {
            if (collection == null) throw new ArgumentNullException("collection");
            foreach (var item in collection) Add(item);
        }

        public ReactiveCollection(List<T> list) : base(list != null ? new List<T>(list) : null) { }
    }
}
