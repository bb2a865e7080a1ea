using UnityEngine;

/// <summary>
/// Weather controls of the developer panel.
/// </summary>
public class WeatherUpdateer : MonoBehaviour
{
}
