using UnityEngine;

/// <summary>
/// Application-wide state set up by the logo scene: pause flags and the store.
/// </summary>
public class MApplication
{
    private static MApplication _instance;

    public static MApplication instance
    {
        get
        {
            if (_instance == null)
                _instance = new MApplication();
            return _instance;
        }
    }

    private static bool _pause;

    /// <summary>
    /// A full-screen panel is open.
    /// </summary>
    public static bool fullMenu;

    /// <summary>
    /// Pausing stops scaled game time; unpausing restarts it.
    /// </summary>
    public static bool pause
    {
        get { return _pause; }
        set
        {
            _pause = value;
            Time.timeScale = value ? 0f : 1f;
        }
    }

    public bool isInit;

    public void Init()
    {
        isInit = true;
        Debug.Log("Application initialized");
    }

    public void InitMyIAP()
    {
        MyIAP.instance.Init(null);
    }
}
