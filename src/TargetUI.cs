using UnityEngine;

/// <summary>
/// Marker over the current target.
/// </summary>
public class TargetUI : MonoBehaviour
{
}
