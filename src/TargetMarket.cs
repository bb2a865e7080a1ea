/// <summary>
/// Store the build targets.
/// </summary>
public enum TargetMarket
{
    Android,
    IOS
}
