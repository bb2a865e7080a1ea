using UnityEngine;

/// <summary>
/// Places buildings in build mode.
/// </summary>
public class BuildScript : MonoBehaviour
{
}
