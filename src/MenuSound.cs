using UnityEngine;

/// <summary>
/// Sounds of the roulette screens.
/// </summary>
public class MenuSound : MonoBehaviour
{
    public static MenuSound instance;

    public void BackgroundPlay()
    {
        throw new System.NotImplementedException();
    }

    public void BackgroundStop()
    {
        throw new System.NotImplementedException();
    }

    public void CracklingPlay()
    {
        throw new System.NotImplementedException();
    }

    public void FanfaraStartPlay()
    {
        throw new System.NotImplementedException();
    }

    public void FanfaraEndPlay()
    {
        throw new System.NotImplementedException();
    }

    public void PrizePlay()
    {
        throw new System.NotImplementedException();
    }
}
