namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// One good of a GroupDiscountGoodSale: a lower price on that good.
    /// </summary>
    public class SoleDiscountGoodSale : SoleGoodSale
    {
    }
}
