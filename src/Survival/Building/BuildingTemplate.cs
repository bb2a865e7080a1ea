using System;

namespace Survival.Building
{
    /// <summary>
    /// A building placed by the player, kept per region in the buildings save (no member is read
    /// by the code).
    /// </summary>
    [Serializable]
    public class BuildingTemplate
    {
    }
}
