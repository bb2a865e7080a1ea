using UnityEngine;

/// <summary>
/// Pool of reusable objects (bullets): a returned object waits under the pool's own object.
/// </summary>
public static class PullObjects
{
    private static Transform pool;

    /// <summary>
    /// Hands an object back to the pool.
    /// </summary>
    public static void Return(GameObject obj, bool worldPositionStays)
    {
        if (pool == null)
        {
            pool = new GameObject("PullObjects").transform;
        }
        obj.transform.SetParent(pool, worldPositionStays);
    }
}
