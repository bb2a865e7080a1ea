/// <summary>
/// Cache of the pet descriptions in the current language.
/// </summary>
public static class DinoBase
{
    public static void Clear()
    {
        throw new System.NotImplementedException();
    }
}
