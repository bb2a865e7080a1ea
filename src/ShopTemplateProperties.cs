/// <summary>
/// How a shop template is shown: localization keys of its title and description, its icon (or the
/// model prefab name) and whether the slot shows an icon or a model.
/// </summary>
public class ShopTemplateProperties
{
    public string name = string.Empty;
    public string text = string.Empty;
    public string icon = string.Empty;
    public TypeView view;
}
