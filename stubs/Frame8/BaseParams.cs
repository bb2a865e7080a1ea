// Stand-in for the frame8 scroll-view adapter (not here): BaseParams, the adapter's inspector settings.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter
{
    [Serializable]
    public class BaseParams
    {
        public ScrollRect scrollRect;
        /// <summary>Parent of the item views (the scroll rect's content when not set).</summary>
        public RectTransform content;
        /// <summary>Space between items.</summary>
        public float contentSpacing;

        internal RectTransform Content { get { return content != null ? content : (scrollRect != null ? scrollRect.content : null); } }
        internal bool Horizontal { get { return scrollRect != null && scrollRect.horizontal; } }
    }
}
