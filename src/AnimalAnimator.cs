using UnityEngine;

/// <summary>
/// Plays a wild animal's animations; animState is the one playing.
/// </summary>
public class AnimalAnimator : MonoBehaviour
{
    public enum AnimState
    {
        IDLE,
        DIE
    }

    public AnimState animState;
}
