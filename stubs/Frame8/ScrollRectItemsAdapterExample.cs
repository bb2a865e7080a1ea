// Stand-in for the frame8 scroll-view adapter (not here): ScrollRectItemsAdapterExample, the
// library's example list (a title per item, rows that expand on click) with its Data and Adapter.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using frame8.Logic.Misc.Visual.UI;
using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter;

public class ScrollRectItemsAdapterExample : MonoBehaviour
{
    [Serializable]
    public class MyParams : BaseParams
    {
        public RectTransform prefab;
        public List<ItemModel> data = new List<ItemModel>();
    }

    [Serializable]
    public class ItemModel
    {
        public string title;
        public bool expanded;
    }

    public class MyItemViewsHolder : BaseItemViewsHolder
    {
        public Text titleText;
        public ExpandCollapseOnClick expandOnCollapseComponent;

        public override void CollectViews()
        {
            base.CollectViews();
            titleText = root.GetComponentInChildren<Text>();
            expandOnCollapseComponent = root.GetComponent<ExpandCollapseOnClick>();
        }
    }

    public class MyScrollRectAdapter : ScrollRectItemsAdapter8<MyParams, MyItemViewsHolder>, ExpandCollapseOnClick.ISizeChangesHandler
    {
        private float[] _sizes = new float[0];

        protected override float GetItemHeight(int index) { return _sizes[index]; }
        protected override float GetItemWidth(int index) { return _sizes[index]; }

        public override void ChangeItemCountTo(int itemsCount)
        {
            if (_sizes.Length != itemsCount) _sizes = new float[itemsCount];
            for (int i = 0; i < itemsCount; i++)
                _sizes[i] = _Params.scrollRect != null && _Params.scrollRect.horizontal ? _Params.prefab.rect.width : _Params.prefab.rect.height;
            base.ChangeItemCountTo(itemsCount);
        }

        protected override void InitOrUpdateItemViewHolder(MyItemViewsHolder vh)
        {
            if (vh.root == null)
            {
                vh.root = (RectTransform)UnityEngine.Object.Instantiate(_Params.prefab.gameObject).transform;
                vh.root.gameObject.SetActive(true);
                vh.CollectViews();
            }
            var model = _Params.data[vh.itemIndex];
            vh.root.name = "[" + vh.itemIndex + "]";
            if (vh.titleText != null) vh.titleText.text = model.title;
            if (vh.expandOnCollapseComponent != null)
            {
                vh.expandOnCollapseComponent.sizeChangesHandler = this;
                vh.expandOnCollapseComponent.expanded = model.expanded;
                if (!model.expanded) vh.expandOnCollapseComponent.nonExpandedSize = _sizes[vh.itemIndex];
            }
        }

        bool ExpandCollapseOnClick.ISizeChangesHandler.HandleSizeChangeRequest(RectTransform rt, float newSize)
        {
            var vh = GetItemViewsHolderIfVisible(rt);
            if (vh == null || RequestChangeItemSizeAndUpdateLayout(vh, newSize, false) == -1f) return false;
            _sizes[vh.itemIndex] = newSize;
            return true;
        }

        public void OnExpandedStateChanged(RectTransform rt, bool expanded)
        {
            var vh = GetItemViewsHolderIfVisible(rt);
            if (vh != null) _Params.data[vh.itemIndex].expanded = expanded;
        }
    }

    public MyParams adapterParams;

    public MyScrollRectAdapter Adapter { get; private set; }

    /// <summary>The items shown (the params' data list).</summary>
    public List<ItemModel> Data { get { return adapterParams != null ? adapterParams.data : null; } }

    private void Start()
    {
        Adapter = new MyScrollRectAdapter();
        Adapter.Init(adapterParams);
        Adapter.ChangeItemCountTo(Data.Count);
    }

    private void OnDestroy()
    {
        if (Adapter != null) Adapter.Dispose();
    }
}
