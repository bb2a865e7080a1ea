/// <summary>
/// Whether a shop slot shows the template's icon or a rendered model.
/// </summary>
public enum TypeView
{
    ICON,
    MODEL
}
