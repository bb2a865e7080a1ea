using UnityEngine;

/// <summary>
/// One entry of the shop text asset ("data/shop" plus the A/B group): what it costs, how its slot
/// behaves and what it grants. Also built in code as a plain reward set (items, money, pet).
/// </summary>
public class ShopTemplate
{
    public string name;
    public ShopItemType type;
    public Currency currency;
    public int cost;
    // Cooldown in minutes after a purchase (TIMER conduct, ad rewards).
    public float time;
    // 1-based index of the ribbon shown on the slot; 0 means none.
    public int ribbon;
    public Conduct conduct;
    public ShopCategory Category;
    public bool isNoAds;
    public bool isEggMap;
    public ShopTemplateProperties properties = new ShopTemplateProperties();
    public ShopTemplateActionsItems[] items = new ShopTemplateActionsItems[0];
    public ShopTemplateActionsMoney[] money = new ShopTemplateActionsMoney[0];
    public ShopTemplateActionsPet[] pet = new ShopTemplateActionsPet[0];

    /// <summary>
    /// The slot icon, loaded from "icon/" by properties.icon.
    /// </summary>
    public Sprite GetShopIcon()
    {
        return MyLoad.GetIcon(properties.icon);
    }

    /// <summary>
    /// True when what the special template sells (no ads, the egg map) is already owned, so its
    /// slot shows "#Purchased". The name is spelt as its caller spells it.
    /// </summary>
    public bool IsSpeсialActive()
    {
        return (isNoAds && Balance.noAds) || (isEggMap && Balance.eggMap);
    }
}
