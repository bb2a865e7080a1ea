/// <summary>
/// A pet grant: the pet's template name and its colour.
/// </summary>
public class ShopTemplateActionsPet : ShopTemplateAction
{
    public NPCColorEnum color;

    public ShopTemplateActionsPet()
    {
    }

    public ShopTemplateActionsPet(string name, NPCColorEnum color)
    {
        this.name = name;
        this.color = color;
    }
}
