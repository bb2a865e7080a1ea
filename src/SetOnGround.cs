/*
 * Snaps objects onto the surface below them from the editor context menu. Set casts a ray straight
 * down from each direct child and SetThis from this object, then moves the object so its y sits
 * coeff units below the hit point, leaving x and z unchanged.
 */
using UnityEngine;

public class SetOnGround : MonoBehaviour
{

    public float coeff = 0.5f;

    [ContextMenu("Set")]
    public void Set()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            RaycastHit hit;
            // A child with nothing below it is left where it is.
            if (!Physics.Raycast(child.position, Vector3.down, out hit))
                continue;
            Debug.Log (hit.transform.name + " " + hit.transform.position.y);
            // A hit at y 3 with coeff 0.5 puts the child at y 2.5.
            child.position = new Vector3(child.position.x, hit.point.y - coeff, child.position.z);
        }
    }

    [ContextMenu("SetThis")]
    public void SetThis()
    {
     
            RaycastHit hit;
            if (!Physics.Raycast(transform.position, Vector3.down, out hit))
                return;
            Debug.Log (hit.transform.name + " " + hit.transform.position.y);
            transform.position = new Vector3(transform.position.x, hit.point.y - coeff, transform.position.z);
    }

}
