/// <summary>
/// Normal or pixel (low) mode. Pixel mode uses the "-Low" scenes and save folders.
/// </summary>
public static class QualityManager
{
    public static bool isLow;

    public static string prefixScene
    {
        get { return isLow ? "-Low" : string.Empty; }
    }
}
