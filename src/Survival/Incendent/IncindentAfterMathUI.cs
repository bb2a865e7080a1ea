namespace Survival.Incendent
{
    /// <summary>
    /// The "ui" attribute of an aftermath (which reward screen shows it). No member is named by the
    /// code yet; values are read as numbers.
    /// </summary>
    public enum IncindentAfterMathUI
    {
    }
}
