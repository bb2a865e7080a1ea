namespace Survival.Incendent
{
    /// <summary>
    /// Map area of an action ("coordinates" of Action). Only its presence is tested
    /// (Action.UpdateVersion keeps the old one when the newer definition has none).
    /// </summary>
    public class RectCoords
    {
    }
}
