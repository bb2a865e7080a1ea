using Newtonsoft.Json;

namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// Base of one good of a group sale (GroupBonusGoodSale, GroupDiscountGoodSale): the shop
    /// template's name.
    /// </summary>
    public class SoleGoodSale
    {
        [JsonProperty("name")]
        public string Name;
    }
}
