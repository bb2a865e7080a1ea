using UnityEngine;

/// <summary>
/// Shares a screenshot of the game.
/// </summary>
public class PanelShare : MonoBehaviour
{
    public void StartShareScreenShot()
    {
        throw new System.NotImplementedException();
    }
}
