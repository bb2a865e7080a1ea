namespace MonitoringObjects
{
    /// <summary>
    /// Keeps the namespace MonitoringObjects, which the save and item scripts import, in the assembly.
    /// </summary>
    internal static class NamespaceInfo
    {
    }
}
