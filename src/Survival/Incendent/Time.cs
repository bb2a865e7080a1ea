namespace Survival.Incendent
{
    /// <summary>
    /// Condition action met by AtomicTime records. Inside this namespace the name hides
    /// UnityEngine.Time: code here must write UnityEngine.Time for the engine clock.
    /// </summary>
    [System.Serializable]
    public sealed class Time : Action
    {
    }
}
