/*
 * Atomic log entry with only position and time; the type alone marks an enter event.
 */
using Newtonsoft.Json;

namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicEnter : AtomicAction
    {
    }
}
