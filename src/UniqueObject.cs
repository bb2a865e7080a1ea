/*
 * Base behaviour for world objects that are spawned, hidden and shown again: Hide marks the object
 * as RESPAWN, stops its coroutines and deactivates it, while Show reactivates it and re-enables
 * its colliders. Subclasses can override the empty despawn hooks and use CheckOnBuilding to test
 * whether a tagged house lies beneath them.
 */
using UnityEngine;

public class UniqueObject : MonoBehaviour
{

    public enum ResourceState
    {
        ACTIVE,
        RESPAWN
    }

    public ResourceState thisState;
    public const float TIME_DELTA = 0.1f;
    public int typeId;
    public int uniqueId;

    public ResourceObject ResourceObject;

    public virtual void SpawnObject()
    {
        gameObject.SetActive(true);

        // Cached from the same GameObject on each spawn; it is null if that component is absent.
        this.ResourceObject = GetComponent<ResourceObject>();
    }

    public virtual void DespawnObject()
    {
    }

    public virtual void DespawnObjectAfter(float time)
    {
    }

    public virtual void Hide()
    {
        Debug.Log("jingguoHide11111111111");
        if (gameObject == null)
        {
            Debug.Log("retrun22222222222222");
            return;
        }
        Debug.Log("tiaozhengstate333333333333");
        thisState = ResourceState.RESPAWN;
        Debug.Log("guanbisuoyoudexiecheng44444444444444");
        // Coroutines are stopped before deactivation so no pending routine resumes against the
        // hidden object.
        StopAllCoroutines();
        Debug.Log("setactive__false55555555555555");
        gameObject.SetActive(false);
    }

    public virtual void Show()
    {
        // Pending coroutines are cleared before reactivating, so Show also cancels anything
        // started before it.
        StopAllCoroutines();
        gameObject.SetActive(true);
        SetCollider(true);
    }

    protected void SetCollider(bool value)
    {
        Collider[] colliders = GetComponents<Collider>();
        foreach (Collider c in colliders)
            c.enabled = value;

        // GetComponentsInChildren also returns the object's own colliders, so these are set again
        // here along with the children's.
        colliders = GetComponentsInChildren<Collider>();
        foreach (Collider c in colliders)
            c.enabled = value;
    }

    protected bool CheckOnBuilding()
    {
        // Casts a sphere of radius 10 straight down from 1000 units above the object, with no
        // distance limit, and returns true on the first hit tagged "House".
        Ray raycast = new Ray(transform.position + Vector3.up * 1000f, Vector3.down);
        RaycastHit[] hits = Physics.SphereCastAll(raycast, 10f);
        foreach (RaycastHit hit in hits)
        {
            try
            {
                if (hit.collider.CompareTag("House"))
                {
                    return true;
                }
            }
            catch
            {
                // If checking a hit throws, the collider's name is logged and the search continues
                // with the next hit.
                Debug.Log(hit.collider.name);
            }
        }
        return false;
    }
}
