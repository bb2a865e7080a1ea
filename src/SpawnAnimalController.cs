using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Animals of the region. Load takes the saved list of killed animals: those whose respawn time
/// has passed leave the list, the others are despawned again (EventAnimalDespawn). A time of 0
/// never respawns.
/// </summary>
public class SpawnAnimalController : MonoBehaviour
{
    public void Load()
    {
        long time = MyPlayer.instance.statistic.time;
        List<ResourceDespawed> animals = ParseObjects.instance.DespawnedResources.despawnAnimals;
        for (int i = animals.Count - 1; i >= 0; i--)
        {
            if (animals[i].time != 0 && animals[i].time <= time)
                animals.RemoveAt(i);
            else
                Events.instance.Raise(new EventAnimalDespawn(animals[i].id));
        }
    }
}
