// Stand-in for the frame8 scroll-view adapter (not here): ScrollRectItemsAdapter8, which keeps one
// view holder per item (all items count as visible), lays them out by the item sizes, and scrolls
// the content to an item over engine time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter
{
    public abstract class ScrollRectItemsAdapter8<TParams, TItemViewsHolder> : IDisposable
        where TParams : BaseParams
        where TItemViewsHolder : BaseItemViewsHolder, new()
    {
        protected TParams _Params;
        protected List<TItemViewsHolder> _VisibleItems = new List<TItemViewsHolder>();
        private readonly List<float> _sizes = new List<float>();
        private Action _scrollStep;

        public TParams Parameters { get { return _Params; } }

        protected abstract float GetItemHeight(int index);
        protected abstract float GetItemWidth(int index);
        protected abstract void InitOrUpdateItemViewHolder(TItemViewsHolder newOrRecycled);

        public void Init(TParams parameters)
        {
            _Params = parameters;
            ChangeItemCountTo(_sizes.Count);
        }

        /// <summary>Makes (or reuses) a view for each of itemsCount items, updates them and lays them out.</summary>
        public virtual void ChangeItemCountTo(int itemsCount)
        {
            if (_Params == null) throw new InvalidOperationException("Init was not called");
            while (_VisibleItems.Count > itemsCount)
            {
                var last = _VisibleItems[_VisibleItems.Count - 1];
                _VisibleItems.RemoveAt(_VisibleItems.Count - 1);
                if (last.root != null) UnityEngine.Object.Destroy(last.root.gameObject);
            }
            _sizes.Clear();
            bool horizontal = _Params.Horizontal;
            for (int i = 0; i < itemsCount; i++)
                _sizes.Add(horizontal ? GetItemWidth(i) : GetItemHeight(i));
            for (int i = 0; i < itemsCount; i++)
            {
                TItemViewsHolder vh;
                if (i < _VisibleItems.Count) vh = _VisibleItems[i];
                else
                {
                    vh = new TItemViewsHolder();
                    _VisibleItems.Add(vh);
                }
                vh.itemIndex = i;
                InitOrUpdateItemViewHolder(vh);
            }
            Layout();
        }

        public TItemViewsHolder GetItemViewsHolderIfVisible(int withItemIndex)
        {
            foreach (var vh in _VisibleItems)
                if (vh.itemIndex == withItemIndex) return vh;
            return null;
        }

        public TItemViewsHolder GetItemViewsHolderIfVisible(RectTransform withRoot)
        {
            foreach (var vh in _VisibleItems)
                if (vh.root == withRoot) return vh;
            return null;
        }

        /// <summary>Gives the item a new size and lays the list out again; returns the size set (-1: not a visible item).</summary>
        public float RequestChangeItemSizeAndUpdateLayout(TItemViewsHolder withViewHolder, float requestedSize, bool itemEndEdgeStationary)
        {
            if (withViewHolder == null || !_VisibleItems.Contains(withViewHolder)) return -1f;
            if (requestedSize < 0f) requestedSize = 0f;
            _sizes[withViewHolder.itemIndex] = requestedSize;
            Layout();
            return requestedSize;
        }

        public virtual void NotifyScrollViewSizeChanged()
        {
            if (_Params != null) Layout();
        }

        /// <summary>
        /// Moves the content so the item is at the start of the view over duration seconds of
        /// unscaled engine time; onProgress gets 0..1 each frame and may return false to stop.
        /// Returns false when there are no items.
        /// </summary>
        public bool SmoothScrollTo(int itemIndex, float duration = .75f, Func<float, bool> onProgress = null)
        {
            var content = _Params != null ? _Params.Content : null;
            if (content == null || _sizes.Count == 0) return false;
            if (itemIndex < 0) itemIndex = 0;
            if (itemIndex >= _sizes.Count) itemIndex = _sizes.Count - 1;
            StopScroll();

            bool horizontal = _Params.Horizontal;
            float target = OffsetOf(itemIndex);
            Vector2 from = content.anchoredPosition;
            Vector2 to = horizontal ? new Vector2(-target, from.y) : new Vector2(from.x, target);
            float start = Time.unscaledTime;
            _scrollStep = () =>
            {
                float p = duration <= 0f ? 1f : Mathf.Clamp01((Time.unscaledTime - start) / duration);
                content.anchoredPosition = from + (to - from) * p;
                bool go = onProgress == null || onProgress(p);
                if (p >= 1f || !go) StopScroll();
            };
            Engine.OnUpdate += _scrollStep;
            return true;
        }

        public virtual void Dispose()
        {
            StopScroll();
            foreach (var vh in _VisibleItems)
                if (vh.root != null) UnityEngine.Object.Destroy(vh.root.gameObject);
            _VisibleItems.Clear();
            _sizes.Clear();
        }

        private void StopScroll()
        {
            if (_scrollStep != null) Engine.OnUpdate -= _scrollStep;
            _scrollStep = null;
        }

        private float OffsetOf(int index)
        {
            float o = 0f;
            for (int i = 0; i < index; i++) o += _sizes[i] + _Params.contentSpacing;
            return o;
        }

        /// <summary>Places each view under the content, one after another, and sizes the content.</summary>
        private void Layout()
        {
            var content = _Params.Content;
            bool horizontal = _Params.Horizontal;
            float offset = 0f;
            for (int i = 0; i < _VisibleItems.Count; i++)
            {
                var root = _VisibleItems[i].root;
                float size = _sizes[_VisibleItems[i].itemIndex];
                if (root != null)
                {
                    if (content != null && root.parent != content) root.SetParent(content, false);
                    var sd = root.sizeDelta;
                    if (horizontal) { sd.x = size; root.anchoredPosition = new Vector2(offset, root.anchoredPosition.y); }
                    else { sd.y = size; root.anchoredPosition = new Vector2(root.anchoredPosition.x, -offset); }
                    root.sizeDelta = sd;
                }
                offset += size + (i + 1 < _VisibleItems.Count ? _Params.contentSpacing : 0f);
            }
            if (content != null)
            {
                var csd = content.sizeDelta;
                if (horizontal) csd.x = offset; else csd.y = offset;
                content.sizeDelta = csd;
            }
        }
    }
}
