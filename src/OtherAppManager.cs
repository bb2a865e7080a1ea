/// <summary>
/// Promotion of the maker's other app from the menu; enable says whether there is one to show.
/// </summary>
public class OtherAppManager
{
    private static OtherAppManager _instance;

    public static OtherAppManager instance
    {
        get
        {
            if (_instance == null)
                _instance = new OtherAppManager();
            return _instance;
        }
    }

    public bool enable;
}
