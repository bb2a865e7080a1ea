// Stand-in for third-party namespaces the game only imports (not here): I2.Loc and Tooltips.
namespace I2.Loc
{
    /// <summary>Marks the namespace (the game imports it and uses none of it).</summary>
    public static class LocalizationManager
    {
    }
}

namespace Tooltips
{
    /// <summary>Marks the namespace (the game imports it and uses none of it).</summary>
    public static class TooltipNamespace
    {
    }
}
