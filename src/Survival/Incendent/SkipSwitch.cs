namespace Survival.Incendent
{
    /// <summary>
    /// The "switch" attribute of an action (how its skip behaves). No member is named by the code
    /// yet; values are read as numbers.
    /// </summary>
    public enum SkipSwitch
    {
    }
}
