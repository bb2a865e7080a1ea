using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the targets near its owner (the player or the pet) and picks the one to attack. It sits
/// on a trigger around the owner: animals (tag "Animals") that enter it are kept until they leave.
/// </summary>
public class PlayerAutoTarget : MonoBehaviour
{
    private readonly List<Transform> targets = new List<Transform>();

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Animals") && other.GetComponent<AnimalObject>() != null && !targets.Contains(other.transform))
        {
            targets.Add(other.transform);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        targets.Remove(other.transform);
    }

    /// <summary>
    /// The nearest target, or null. Destroyed and hidden ones are dropped.
    /// </summary>
    public Transform GetTaret()
    {
        targets.RemoveAll(t => t == null || !t.gameObject.activeInHierarchy);
        Transform nearest = null;
        float nearestDist = float.MaxValue;
        foreach (Transform target in targets)
        {
            float dist = (target.position - transform.position).sqrMagnitude;
            if (dist < nearestDist)
            {
                nearest = target;
                nearestDist = dist;
            }
        }
        return nearest;
    }

    public void Remove(Transform target)
    {
        targets.Remove(target);
    }
}
