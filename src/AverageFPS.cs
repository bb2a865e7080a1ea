using UnityEngine;

/// <summary>
/// Scene performance settings: the fog range and the camera's view distance.
/// </summary>
public class AverageFPS : MonoBehaviour
{
    public float RangeFog = 1;

    /// <summary>
    /// Applies RangeFog to the scene fog.
    /// </summary>
    public void UpdateFog()
    {
        // The fog closes in by shortening the view: the chosen distance at RangeFog 1.
        if (Camera.main != null)
        {
            Camera.main.farClipPlane = MyGameManager.cameraDistance * RangeFog;
        }
    }

    /// <summary>
    /// Stores the view distance chosen in the settings and applies it to the main camera.
    /// </summary>
    public void SetCameraDistance(int distance)
    {
        MyGameManager.cameraDistance = distance;
        if (Camera.main != null)
        {
            Camera.main.farClipPlane = distance;
        }
    }
}
