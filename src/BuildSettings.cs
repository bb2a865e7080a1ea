/// <summary>
/// Settings of this build: the store it targets and the promo service key (empty: no promo
/// banners).
/// </summary>
public static class BuildSettings
{
    public static TargetMarket Market = TargetMarket.Android;

    public static string promohubKey = string.Empty;
}
