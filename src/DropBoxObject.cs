using UnityEngine;

/// <summary>
/// A drop box lying in the world (prefab prefab/DropBox, a trigger): the player walking into it
/// opens the loot window on its items.
/// </summary>
public class DropBoxObject : MonoBehaviour
{
    public DropBox box;

    private void OnTriggerEnter(Collider col)
    {
        if (!col.CompareTag("Player"))
            return;
        Events.instance.Raise(new EventLootOpenBox(box));
    }
}
