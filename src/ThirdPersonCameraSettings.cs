using System;

/// <summary>
/// The follow camera's settings and its opening turn around the player.
/// </summary>
[Serializable]
public class ThirdPersonCameraSettings
{
    /// <summary>
    /// Turns the camera around the player at a new game's start, then calls onComplete.
    /// </summary>
    public void StartRotation(Action onComplete)
    {
        throw new NotImplementedException();
    }
}
