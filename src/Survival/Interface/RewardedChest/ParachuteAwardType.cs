namespace Survival.Interface.RewardedChest
{
    /// <summary>
    /// Name of a reward group of the parachute chest (data/rewardChestAward "name").
    /// </summary>
    public enum ParachuteAwardType
    {
        Egg
    }
}
