namespace Survival.Interface.Game.Shop
{
    /// <summary>
    /// Which way the shop page moves; slots slide out the same way.
    /// </summary>
    public enum ScrollDirection
    {
        Down,
        Up
    }
}
