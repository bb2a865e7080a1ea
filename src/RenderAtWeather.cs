using UnityEngine;

/// <summary>
/// Enables renderer at snow/rain.
/// </summary>
[RequireComponent (typeof(Renderer))]
public class RenderAtWeather : MonoBehaviour
{
	/// Reference to sky script.
	public TOD_Sky sky;
	/// <summary>
	/// Indoor clutter type (used rain &amp; snow).
	/// </summary>
	public TOD_WeatherType type;
	/// Renderer component.
	private Renderer rendererComponent;

	#region Methods

	/// <summary>
	/// Unity Start function.
	/// </summary>
	protected void Start ()
	{
		// Obtain sky instance.
		if (!sky) {
			// With no sky assigned in the inspector, the scene's shared sky instance is used.
			sky = TOD_Sky.Instance;
		}

		// Get renderer.
		rendererComponent = GetComponent<Renderer> ();
	}

	/// <summary>
	/// Unity Update function.
	/// </summary>
	protected void Update ()
	{
		// Change renderer status.
		rendererComponent.enabled = sky.Components.Weather.Weather == type;
	}

	#endregion
}
