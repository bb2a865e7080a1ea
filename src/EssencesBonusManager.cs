/// <summary>
/// Adds the bonuses of the running essences (ParseObjects.Essences) to a reward set.
/// </summary>
public class EssencesBonusManager
{
    private static EssencesBonusManager _instance;

    public static EssencesBonusManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new EssencesBonusManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The given reward (pets may be null) plus the essence bonuses for this source; never null.
    /// </summary>
    public ShopTemplate CheckForBonus(ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money,
        ShopTemplateActionsPet[] pets, EssenceSourceEnum source)
    {
        throw new System.NotImplementedException();
    }
}
