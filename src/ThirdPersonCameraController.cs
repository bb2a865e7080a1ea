using UnityEngine;

/// <summary>
/// The camera that follows the player.
/// </summary>
public class ThirdPersonCameraController : MonoBehaviour
{
    public ThirdPersonCameraSettings settings = new ThirdPersonCameraSettings();
}
