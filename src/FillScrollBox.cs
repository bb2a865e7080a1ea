using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the scrolled lists: keeps one cell object per entry, made from a template.
/// </summary>
public class FillScrollBox : MonoBehaviour
{
    public GameObject itemTemplate;
    public Transform content;
    // Cells holding an entry, and cells shown in all.
    public int itemCountFill;
    public int itemCountAll;

    protected List<GameObject> childObject = new List<GameObject>();

    /// <summary>
    /// Makes sure itemCountAll cells exist and shows exactly those.
    /// </summary>
    public void FillItems()
    {
        while (childObject.Count < itemCountAll)
        {
            GameObject cell = Instantiate(itemTemplate);
            cell.transform.SetParent(content);
            cell.transform.localScale = Vector3.one;
            cell.name = "Item_" + childObject.Count;
            childObject.Add(cell);
        }
        for (int i = 0; i < childObject.Count; i++)
        {
            childObject[i].SetActive(i < itemCountAll);
        }
    }
}
