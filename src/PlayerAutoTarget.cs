using UnityEngine;

/// <summary>
/// Keeps the targets near its owner (the player or the pet) and picks the one to attack.
/// </summary>
public class PlayerAutoTarget : MonoBehaviour
{
    /// <summary>
    /// The nearest target, or null.
    /// </summary>
    public Transform GetTaret()
    {
        throw new System.NotImplementedException();
    }

    public void Remove(Transform target)
    {
        throw new System.NotImplementedException();
    }
}
