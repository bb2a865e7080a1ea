using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Animals of the region (the AnimalObjects under this object). Load takes the saved list of
/// killed animals: those whose respawn time has passed leave the list, the others are despawned
/// again (EventAnimalDespawn). A time of 0 never respawns. A despawned animal leaves the world.
/// </summary>
public class SpawnAnimalController : MonoBehaviour
{
    private void OnEnable()
    {
        Events.instance.AddListener<EventAnimalDespawn>(AnimalDespawn);
    }

    private void OnDisable()
    {
        Events.instance.RemoveListener<EventAnimalDespawn>(AnimalDespawn);
    }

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

    private void AnimalDespawn(EventAnimalDespawn e)
    {
        AnimalObject animal = System.Array.Find(GetComponentsInChildren<AnimalObject>(), a => a.uniqueId == e.objectUniqueId);
        if (animal != null)
            animal.Hide();
    }
}
