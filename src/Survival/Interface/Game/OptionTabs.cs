namespace Survival.Interface.Game
{
    /// <summary>
    /// Pages of the options screen, by their toggle index.
    /// </summary>
    public enum OptionTabs
    {
        Inventory = 0,
        Pet = 2,
        Map = 3,
        Shop = 4
    }
}
