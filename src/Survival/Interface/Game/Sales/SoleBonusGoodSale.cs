using Newtonsoft.Json;

namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// One good of a GroupBonusGoodSale: extra quantity on that good.
    /// </summary>
    public class SoleBonusGoodSale : SoleGoodSale
    {
        [JsonProperty("quantity")]
        public int Quantity;
    }
}
