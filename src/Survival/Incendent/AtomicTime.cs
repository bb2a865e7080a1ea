/*
 * Atomic event with only position and time. SaveCurrentLog strips these before writing, so they
 * never persist.
 */
namespace Survival.Incendent
{
    [System.Serializable]
    public class AtomicTime : AtomicAction
    {
    }
}
