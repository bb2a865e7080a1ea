using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Harvestable resources of the region (the ResourceObjects under this object). Load takes the
/// saved despawn list of the region: objects whose respawn time has passed come back, the others
/// stay despawned (through the resource spawn and despawn events). While the game runs the list is
/// checked every second, so a harvested resource comes back once its respawn time has passed.
/// </summary>
public class SpawnResourceController : MonoBehaviour
{
    public ResourceManager resourceManager = new ResourceManager();

    private void OnEnable()
    {
        Events.instance.AddListener<EventResourceSpawn>(ResourceSpawn);
        Events.instance.AddListener<EventResourceDespawn>(ResourceDespawn);
    }

    private void OnDisable()
    {
        Events.instance.RemoveListener<EventResourceSpawn>(ResourceSpawn);
        Events.instance.RemoveListener<EventResourceDespawn>(ResourceDespawn);
    }

    public void Load()
    {
        resourceManager = new ResourceManager();
        resourceManager.SetDespawed(new List<ResourceDespawed>(ParseObjects.instance.DespawnedResources.despawnResource));
        CheckResources();
        CancelInvoke("CheckResources");
        InvokeRepeating("CheckResources", 1f, 1f);
    }

    private void CheckResources()
    {
        resourceManager.CheckResources(MyPlayer.instance.statistic.time);
    }

    // A respawned resource leaves the saved list too, which the manager merges on every check.
    private void ResourceSpawn(EventResourceSpawn e)
    {
        ParseObjects.instance.DespawnedResources.despawnResource.RemoveAll(r => r.id == e.objectUniqueId);
        ResourceObject resource = Find(e.objectUniqueId);
        if (resource != null)
            resource.SpawnObject();
    }

    private void ResourceDespawn(EventResourceDespawn e)
    {
        ResourceObject resource = Find(e.objectUniqueId);
        if (resource != null)
            resource.DespawnObject();
    }

    private ResourceObject Find(int uniqueId)
    {
        return System.Array.Find(GetComponentsInChildren<ResourceObject>(true), r => r.uniqueId == uniqueId);
    }
}
