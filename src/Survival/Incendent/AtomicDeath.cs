/*
 * Atomic log entry with no fields beyond position and time; the type alone marks a death.
 */
using Newtonsoft.Json;
using Script.NewIncident;
using UnityEngine;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicDeath : AtomicAction
    {
    }
}
