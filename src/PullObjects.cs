using UnityEngine;

/// <summary>
/// Pool of reusable objects (bullets): a returned object waits under the pool's own object.
/// </summary>
public static class PullObjects
{
    private static Transform pool;

    /// <summary>
    /// Hands out an object waiting in the pool, or a new one of the prefab at path when none waits.
    /// </summary>
    public static GameObject Get(string path)
    {
        if (pool == null || pool.childCount == 0)
        {
            return Object.Instantiate(Resources.Load<GameObject>(path));
        }
        Transform obj = pool.GetChild(0);
        obj.SetParent(null, true);
        return obj.gameObject;
    }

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
