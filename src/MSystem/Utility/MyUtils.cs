using UnityEngine;

namespace MSystem.Utility
{
    /// <summary>
    /// Small helpers shared by the game's scripts.
    /// </summary>
    public static class MyUtils
    {
        /// <summary>
        /// The squared distance between two transforms on the ground plane (height ignored); the
        /// callers compare it with squared ranges.
        /// </summary>
        public static float getDistanceXZ(Transform a, Transform b)
        {
            float dx = a.position.x - b.position.x;
            float dz = a.position.z - b.position.z;
            return dx * dx + dz * dz;
        }

        /// <summary>
        /// Now, in whole seconds since 1970-01-01 UTC.
        /// </summary>
        public static long getTimeSec()
        {
            return System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
