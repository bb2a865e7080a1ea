using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The follow camera's settings and its opening turn around the player.
/// </summary>
[Serializable]
public class ThirdPersonCameraSettings
{
    /// <summary>
    /// How long the opening turn takes, in seconds.
    /// </summary>
    public float startRotationTime = 3f;

    /// <summary>
    /// Turns the camera around the player at a new game's start, then calls onComplete.
    /// </summary>
    public void StartRotation(Action onComplete)
    {
        Camera.main.transform.DORotate(new Vector3(0, 360, 0), startRotationTime, RotateMode.FastBeyond360)
            .OnComplete(() => onComplete());
    }
}
