namespace Survival.Collections
{
    /// <summary>
    /// Keeps the namespace Survival.Collections, which the save and item scripts import, in the assembly.
    /// </summary>
    internal static class NamespaceInfo
    {
    }
}
