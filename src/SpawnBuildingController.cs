using UnityEngine;

/// <summary>
/// Buildings of the region (SceneIsland.spawnBuildingController; no member is called by the code).
/// </summary>
public class SpawnBuildingController : MonoBehaviour
{
}
