namespace Survival.Unit
{
    /// <summary>
    /// Keeps the namespace Survival.Unit, which the save and item scripts import, in the assembly.
    /// </summary>
    internal static class NamespaceInfo
    {
    }
}
