// Stand-in for the frame8 scroll-view adapter (not here): ExpandCollapseOnClick, which on a click
// grows an item to expandFactor times its size (or back) over animDuration, through its handler.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace frame8.Logic.Misc.Visual.UI
{
    public class ExpandCollapseOnClick : MonoBehaviour
    {
        public interface ISizeChangesHandler
        {
            bool HandleSizeChangeRequest(RectTransform rt, float newSize);
            void OnExpandedStateChanged(RectTransform rt, bool expanded);
        }

        public float expandFactor = 2f;
        public float animDuration = .2f;
        [HideInInspector]
        public float nonExpandedSize = -1f;
        [HideInInspector]
        public bool expanded;
        public ISizeChangesHandler sizeChangesHandler;

        private bool _animating;

        private void Start()
        {
            var button = GetComponent<Button>();
            if (button != null) button.onClick.AddListener(OnClicked);
        }

        public void OnClicked()
        {
            if (_animating || sizeChangesHandler == null) return;
            var rt = transform as RectTransform;
            if (nonExpandedSize < 0f && rt != null) nonExpandedSize = rt.rect.height;
            StartCoroutine(Animate(rt));
        }

        private IEnumerator Animate(RectTransform rt)
        {
            _animating = true;
            float from = expanded ? nonExpandedSize * expandFactor : nonExpandedSize;
            float to = expanded ? nonExpandedSize : nonExpandedSize * expandFactor;
            float start = Time.unscaledTime;
            float p = 0f;
            bool ok = true;
            while (p < 1f && ok)
            {
                p = animDuration <= 0f ? 1f : Mathf.Clamp01((Time.unscaledTime - start) / animDuration);
                ok = sizeChangesHandler.HandleSizeChangeRequest(rt, from + (to - from) * p);
                if (p < 1f && ok) yield return null;
            }
            if (ok)
            {
                expanded = !expanded;
                sizeChangesHandler.OnExpandedStateChanged(rt, expanded);
            }
            _animating = false;
        }
    }
}
