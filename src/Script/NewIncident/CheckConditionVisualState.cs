namespace Script.NewIncident
{
    /// <summary>
    /// What a condition row shows on its right: nothing, the met tick, or the skip price.
    /// None comes first so a fresh ReactiveProperty starts with nothing shown.
    /// </summary>
    public enum CheckConditionVisualState
    {
        None,
        Check,
        Cost
    }
}
