using UnityEngine;

/// <summary>
/// A wild animal's behaviour.
/// </summary>
public class AnimalController : MonoBehaviour
{
    public enum AnimalState
    {
        IDLE,
        EAT,
        SLEEP,
        DIE,
        WALK,
        WALKING,
        FIND_TARGET,
        ATTACK_TARGET
    }
}
