using System;

namespace Survival.Interface.Game.Quests
{
    /// <summary>
    /// Progress of one quest in the cloud-slot payload (no member is read by the code).
    /// </summary>
    [Serializable]
    public class QuestProgress
    {
    }
}
