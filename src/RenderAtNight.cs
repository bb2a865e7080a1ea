using UnityEngine;

/// <summary>
/// Disables renderers at night.
/// </summary>
[RequireComponent (typeof(Renderer))]
public class RenderAtNight : MonoBehaviour
{
	/// Reference to sky script.
	public TOD_Sky sky;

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
		rendererComponent.enabled = sky.IsNight;
	}

	#endregion
}
