/*
 * Drives a recycled scrolling list whose items show a title, three icons and an expand-on-click
 * state. Start creates MyScrollRectAdapter, and Init runs a few frames later with the inspector's
 * MyParams. UpdateItems generates random models after a short wait, copies them into the params'
 * data list and resizes the adapter. The adapter keeps a per-item size array and binds each new or
 * recycled MyItemViewsHolder to the model at its index. It also handles ExpandCollapseOnClick size
 * requests, writing accepted sizes and expanded flags back so that recycled views restore them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System.Collections;
using System.Collections.Generic;

using frame8.Logic.Misc.Visual.UI;
using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter;


/// Example script showing how to use the ScrollRectItemsAdapter8
public class SimpleTutorial : MonoBehaviour
{
    /// <summary>
    /// Inspector-set parameters. The adapter reads availableIcons, prefab and data from here
    /// through _Params.
    /// </summary>
    [Serializable]
    public class MyParams : BaseParams
    {
        /// <summary>
        /// Shared icon pool; every model's icon indices point into this array.
        /// </summary>
        public Texture2D[] availableIcons;
        public RectTransform prefab;
        /// <summary>
        /// Item models indexed by item index. The list is refilled in place by OnReceivedNewModels.
        /// </summary>
        public List<ExampleItemModel> data = new List<ExampleItemModel>();
    }

    /// <summary>
    /// Plain per-item data. The expanded flag lives here rather than on the view so the state
    /// survives view recycling.
    /// </summary>
    public class ExampleItemModel
    {
        public string title;
        public int icon1Index, icon2Index, icon3Index;
        public bool expanded;
    }

    public class MyItemViewsHolder : BaseItemViewsHolder
    {
        public Text titleText;
        public RawImage icon1Image, icon2Image, icon3Image;
        internal ExpandCollapseOnClick expandOnCollapseComponent;

        /// <summary>
        /// Finds child views by path, so the paths must match the prefab's hierarchy. A missing
        /// child makes Find return null and the GetComponent call throw.
        /// </summary>
        public override void CollectViews()
        {
            base.CollectViews();

            titleText = root.Find("TitlePanel/TitleText").GetComponent<Text>();
            icon1Image = root.Find("Icon1Image").GetComponent<RawImage>();
            icon2Image = root.Find("Icon2Image").GetComponent<RawImage>();
            icon3Image = root.Find("TitlePanel/Icon3Image").GetComponent<RawImage>();
            // May stay null when the prefab has no ExpandCollapseOnClick;
            // InitOrUpdateItemViewHolder checks for that before using it.
            expandOnCollapseComponent = root.GetComponent<ExpandCollapseOnClick>();
        }
    }

    public class MyScrollRectAdapter : ScrollRectItemsAdapter8<MyParams, MyItemViewsHolder>, ExpandCollapseOnClick.ISizeChangesHandler
    {
        /// <summary>
        /// Size of each item along the scroll axis. One array serves both height and width because
        /// only the active axis is queried.
        /// </summary>
        float[] sizes;

        protected override float GetItemHeight(int index) { return sizes[index]; }
        protected override float GetItemWidth(int index) { return sizes[index]; }

        /// <summary>
        /// Rebuilds sizes for the new count before calling the base, since GetItemHeight and
        /// GetItemWidth index this array. Every entry is reset to the prefab's size, so sizes
        /// stored by earlier expansions are discarded.
        /// </summary>
        public override void ChangeItemCountTo(int itemsCount)
        {
            // Reallocates only when the length differs; otherwise the existing array is
            // overwritten.
            if (sizes == null || sizes.Length != itemsCount)
                sizes = new float[itemsCount];

            if (_Params.scrollRect.horizontal)
            {
                for (int i = 0; i < itemsCount; ++i)
                    sizes[i] = _Params.prefab.rect.width;
            }
            else
            {
                for (int i = 0; i < itemsCount; ++i)
                    sizes[i] = _Params.prefab.rect.height;
            }

            base.ChangeItemCountTo(itemsCount);
        }

        /// <summary>
        /// A holder with no root is new: it gets a prefab copy, its views collected and this
        /// adapter as size handler. A recycled holder skips that and is only rebound to the model
        /// at its current itemIndex.
        /// </summary>
        protected override void InitOrUpdateItemViewHolder(MyItemViewsHolder newOrRecycled)
        {
            if (newOrRecycled.root == null)
            {
                newOrRecycled.root = Instantiate(_Params.prefab.gameObject).transform as RectTransform;
                // Activated explicitly so the copy shows even if the prefab template itself is
                // inactive.
                newOrRecycled.root.gameObject.SetActive(true);
                newOrRecycled.CollectViews();

                newOrRecycled.root.GetComponent<ExpandCollapseOnClick>().sizeChangesHandler = this;
            }

            var model = _Params.data[newOrRecycled.itemIndex];
            // Names the instance after its index, e.g. "[5]", so bound items are identifiable in
            // the hierarchy.
            newOrRecycled.root.name = "[" + newOrRecycled.itemIndex + "]";
            newOrRecycled.titleText.text = model.title;
            newOrRecycled.icon1Image.texture = _Params.availableIcons[model.icon1Index];
            newOrRecycled.icon2Image.texture = _Params.availableIcons[model.icon2Index];
            newOrRecycled.icon3Image.texture = _Params.availableIcons[model.icon3Index];

            if (newOrRecycled.expandOnCollapseComponent)
            {
                newOrRecycled.expandOnCollapseComponent.sizeChangesHandler = this;
                // Restores the stored expanded state onto the view, which may have come from
                // another item.
                newOrRecycled.expandOnCollapseComponent.expanded = model.expanded;
                // Only collapsed items record their current size as the size to return to on
                // collapse; an expanded item's entry holds its expanded size.
                if (!model.expanded)
                    newOrRecycled.expandOnCollapseComponent.nonExpandedSize = sizes[newOrRecycled.itemIndex];
            }
        }

        /// <summary>
        /// Applies a resize only to an item that is currently visible. When the base reports a
        /// change, the size is stored in sizes so later layouts keep it. Returns false for
        /// invisible items or when nothing changed.
        /// </summary>
        bool ExpandCollapseOnClick.ISizeChangesHandler.HandleSizeChangeRequest(RectTransform rt, float newSize)
        {
            var viewsHolder = GetItemViewsHolderIfVisible(rt);
            if (viewsHolder != null)
            {
                var realNewSize = RequestChangeItemSizeAndUpdateLayout(viewsHolder, newSize, false);
                if (realNewSize != -1f)//if -1f, no change was made
                {
                    sizes[viewsHolder.itemIndex] = newSize;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the view's expanded flag into its model so rebinding restores it. Views that are
        /// not visible are ignored.
        /// </summary>
        public void OnExpandedStateChanged(RectTransform rt, bool expanded)
        {
            var viewsHolder = GetItemViewsHolderIfVisible(rt);
            if (viewsHolder != null)
                _Params.data[viewsHolder.itemIndex].expanded = expanded;
        }
    }



    public MyParams adapterParams;

    public Text countText;



    MyScrollRectAdapter _Adapter;



    // Use this for initialization
    void Start()
    {
        _Adapter = new MyScrollRectAdapter();
        StartCoroutine(DelayedInit());
    }

    void OnDestroy()
    {
        if (_Adapter != null)
            _Adapter.Dispose();
        
    }

    /// <summary>
    /// Waits three frames before Init with the inspector parameters.
    /// </summary>
    IEnumerator DelayedInit()
    {
        yield return null;
        yield return null;
        yield return null;

        _Adapter.Init(adapterParams);
    }

    /// <summary>
    /// An unparsable count leaves result at 0, which yields an empty list.
    /// </summary>
    public void UpdateItems()
    {
        int result;
        int.TryParse(countText.text, out result);

        StartCoroutine(FetchItemModelsFromServer(result, (results) =>
        {
            OnReceivedNewModels(results);
        }));
    }

    public void ScrollToItemWithIndex10()
    {
        // Scrolls only when an item with index 10 exists, that is, when the list holds at least 11
        // items.
        if (adapterParams.data != null && adapterParams.data.Count > 10)
            _Adapter.SmoothScrollTo(10, 1);
    }

    /// <summary>
    /// Replaces the list contents in place, then updates the count. The data is filled first
    /// because binding reads _Params.data by item index.
    /// </summary>
    void OnReceivedNewModels(ExampleItemModel[] models)
    {
        adapterParams.data.Clear();

        adapterParams.data.AddRange(models);
        _Adapter.ChangeItemCountTo(models.Length);
    }

    /// <summary>
    /// Builds count models after a 0.1 s wait and hands them to onDone.
    /// </summary>
    IEnumerator FetchItemModelsFromServer(int count, Action<ExampleItemModel[]> onDone)
    {
        // Simulate a delay like it would be on a webrequest
        yield return new WaitForSeconds(0.1f);

        var results = new ExampleItemModel[count];

        for (int i = 0; i < count; ++i)
        {
            results[i] = new ExampleItemModel();
            results[i].title = "Item " + i;
            // Integer Random.Range excludes its upper bound, so each index falls in
            // 0..availableIcons.Length-1.
            results[i].icon1Index = Random.Range(0, adapterParams.availableIcons.Length);
            results[i].icon2Index = Random.Range(0, adapterParams.availableIcons.Length);
            results[i].icon3Index = Random.Range(0, adapterParams.availableIcons.Length);
        }

        onDone(results);
    }


    public void test()
    {
        _Adapter.SmoothScrollTo(122345, 1);
    }

    public void test2()
    {
        // Tells the adapter that the scroll view's size has changed.
        _Adapter.NotifyScrollViewSizeChanged();
    }
}
