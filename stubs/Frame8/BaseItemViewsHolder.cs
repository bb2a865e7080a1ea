// Stand-in for the frame8 scroll-view adapter (not here): BaseItemViewsHolder, one item's view
// (its root and the index of the item it shows).
using UnityEngine;

namespace frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter
{
    public class BaseItemViewsHolder
    {
        public RectTransform root;
        public int itemIndex;

        /// <summary>Finds the child views under root (the base holder has none).</summary>
        public virtual void CollectViews()
        {
        }
    }
}
