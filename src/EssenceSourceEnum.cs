/// <summary>
/// Where rewards come from, for essence bonuses (read by name from JSON).
/// </summary>
public enum EssenceSourceEnum
{
    none,
    shop,
    offers,
    gold_gacha,
    crystal_gacha
}
