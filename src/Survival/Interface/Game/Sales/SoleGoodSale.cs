namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// Base of one good of a group sale (GroupBonusGoodSale, GroupDiscountGoodSale).
    /// </summary>
    public class SoleGoodSale
    {
    }
}
