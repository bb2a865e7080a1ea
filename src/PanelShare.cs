using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shares a screenshot of the game: the shot is taken at the end of the frame and shown on the
/// panel, from where the device's share sheet (not here) would send it.
/// </summary>
public class PanelShare : MonoBehaviour
{
    public RawImage imageShot;

    public void StartShareScreenShot()
    {
        // The panel may be hidden, so the island's save manager, which takes the shot, runs it.
        SaveManager saveManager = SceneIsland.instance.saveManager;
        saveManager.StartCoroutine(saveManager.TakeScreanShot(ShowShot));
    }

    /// <summary>
    /// The shot is destroyed after this call, so its pixels are copied.
    /// </summary>
    private void ShowShot(Texture2D shot)
    {
        Texture2D copy = new Texture2D(shot.width, shot.height, TextureFormat.RGB24, false);
        copy.SetPixels(shot.GetPixels());
        copy.Apply();
        imageShot.texture = copy;
        gameObject.SetActive(true);
    }
}
