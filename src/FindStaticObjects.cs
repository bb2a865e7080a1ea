/*
 * Editor helper that, when run from the component's context menu, lists each GameObject under
 * Parent that has an LODGroup and is on the StaticBig layer.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FindStaticObjects : MonoBehaviour
{
    public Transform Parent;

    public List<GameObject> objects = new List<GameObject>(); 

    [ContextMenu("FindStatics")]
    public void Set()
    {
        // A fresh list replaces the old one, so each run drops earlier results rather than adding
        // to them.
        objects = new List<GameObject>();
        foreach(var lodGroup in Parent.GetComponentsInChildren<LODGroup>().ToList())
        {
            if(lodGroup.gameObject.layer == LayerMask.NameToLayer("StaticBig"))
            {
                objects.Add(lodGroup.gameObject);
            }
        }
    }
}
