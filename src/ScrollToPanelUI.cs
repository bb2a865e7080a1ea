/*
 * Wires two buttons to scroll item lists. One smoothly scrolls both the vertical and horizontal
 * adapters to a fixed index, but only for the lists whose data reaches that index. The other
 * scrolls only the vertical list and, once the scroll reports full progress, expands the item at
 * that index if it is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollToPanelUI : MonoBehaviour
{
    public ScrollRectItemsAdapterExample vert;
    public ScrollRectItemsAdapterExample hor;
    public int location;
    public int locationScrollAndExpand;
    public Button scroll;
    public Button scrollExpand;

    private void Start()
    {
        scroll.onClick.AddListener(() =>
        {
            // Count > location skips an out-of-range index; with 5 items, location 5 does nothing.
            if (vert.Data!=null && vert.Data.Count > location)
            {
                vert.Adapter.SmoothScrollTo(location);
            }

            if (hor.Data != null && hor.Data.Count > location)
            {
                hor.Adapter.SmoothScrollTo(location);
            }

        });
        scrollExpand.onClick.AddListener(() =>
        {
            if (vert.Data != null && vert.Data.Count > locationScrollAndExpand)
                vert.Adapter.SmoothScrollTo(locationScrollAndExpand, 1, progress =>
                {
                    // Only the final progress value triggers expansion, and only when the item's
                    // view holder is visible and has an expand component.
                    if (progress == 1f)
                    {
                        var itemViewHolder = vert.Adapter.GetItemViewsHolderIfVisible(locationScrollAndExpand);
                        if (itemViewHolder != null && itemViewHolder.expandOnCollapseComponent != null)
                        {
                            itemViewHolder.expandOnCollapseComponent.OnClicked();
                        }
                    }

                    return true;
                });

        });
    }
}
