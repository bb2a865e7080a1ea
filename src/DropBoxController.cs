using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The drop boxes of the region: a dropped box (EventDropItem) is laid where the player stands,
/// and an emptied one (EventDropItemDestroy) is taken away.
/// </summary>
public class DropBoxController : MonoBehaviour
{
    private readonly Dictionary<int, GameObject> boxes = new Dictionary<int, GameObject>();

    private void OnEnable()
    {
        Events.instance.AddListener<EventDropItem>(DropItemListener);
        Events.instance.AddListener<EventDropItemDestroy>(DropItemDestroyListener);
    }

    private void OnDisable()
    {
        Events.instance.RemoveListener<EventDropItem>(DropItemListener);
        Events.instance.RemoveListener<EventDropItemDestroy>(DropItemDestroyListener);
    }

    private void DropItemListener(EventDropItem arg)
    {
        GameObject obj = Instantiate(Resources.Load<GameObject>("prefab/DropBox"), UserControlPerson.instance.position, Quaternion.identity);
        obj.GetComponent<DropBoxObject>().box = arg.box;
        boxes[arg.box.id] = obj;
    }

    private void DropItemDestroyListener(EventDropItemDestroy arg)
    {
        GameObject obj;
        if (boxes.TryGetValue(arg.id, out obj))
        {
            boxes.Remove(arg.id);
            Destroy(obj);
        }
    }
}
