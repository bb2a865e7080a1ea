using Newtonsoft.Json;

namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// One good of a GroupDiscountGoodSale: a lower price on that good; "cost" is the price
    /// multiplier.
    /// </summary>
    public class SoleDiscountGoodSale : SoleGoodSale
    {
        [JsonProperty("cost")]
        public float SaleCostCoef;
    }
}
