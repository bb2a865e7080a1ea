/*
 * Atomic log entry with only position and time; the type alone marks an exit event.
 */
using Newtonsoft.Json;
using Script.NewIncident;
using UnityEngine;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicExit : AtomicAction
    {
    }
}
