using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Harvestable resources of the region. Load takes the saved despawn list of the region: objects
/// whose respawn time has passed come back, the others stay despawned (through the resource
/// spawn and despawn events).
/// </summary>
public class SpawnResourceController : MonoBehaviour
{
    public ResourceManager resourceManager = new ResourceManager();

    public void Load()
    {
        resourceManager = new ResourceManager();
        resourceManager.SetDespawed(new List<ResourceDespawed>(ParseObjects.instance.DespawnedResources.despawnResource));
        resourceManager.CheckResources(MyPlayer.instance.statistic.time);
    }
}
