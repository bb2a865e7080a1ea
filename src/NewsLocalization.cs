/// <summary>
/// Cache of the news texts in the current language.
/// </summary>
public static class NewsLocalization
{
    public static void Clear()
    {
        throw new System.NotImplementedException();
    }
}
