// Stand-in for UniRx.Triggers (not here): ObservablePointerClickTrigger, a component whose
// pointer clicks (delivered by the event system / host) become a stream.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UniRx.Triggers
{
    public class ObservablePointerClickTrigger : MonoBehaviour, IPointerClickHandler
    {
        private Subject<PointerEventData> _onPointerClick;

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            if (_onPointerClick != null) _onPointerClick.OnNext(eventData);
        }

        public IObservable<PointerEventData> OnPointerClickAsObservable()
        {
            return _onPointerClick ?? (_onPointerClick = new Subject<PointerEventData>());
        }

        private void OnDestroy()
        {
            if (_onPointerClick != null) _onPointerClick.OnCompleted();
        }
    }
}
