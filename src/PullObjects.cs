using UnityEngine;

/// <summary>
/// Pool of reusable objects (bullets).
/// </summary>
public static class PullObjects
{
    /// <summary>
    /// Hands an object back to the pool.
    /// </summary>
    public static void Return(GameObject obj, bool worldPositionStays)
    {
        throw new System.NotImplementedException();
    }
}
