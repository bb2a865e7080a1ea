using UnityEngine;

/// <summary>
/// Drops a bones copy where a skeleton is disabled while in its death state.
/// </summary>
public class Skeleton : MonoBehaviour {

	private AnimalAnimator animator;

	public GameObject bones;

	// Use this for initialization
	void Start () {

		animator = GetComponent<AnimalAnimator>();

	}

	/// <summary>
	/// animator is cached in Start, so a skeleton disabled before Start drops nothing.
	/// </summary>
	void OnDisable()
	{
		if(animator != null && animator.animState == AnimalAnimator.AnimState.DIE)
			{
			GameObject skull=Instantiate(bones,transform.position,transform.rotation);
			skull.SetActive (true);
				if (transform.name == "SkeletonTwo")
				{
					skull.transform.Find("Sword2").gameObject.SetActive(true);
					skull.transform.Find("Sword1").gameObject.SetActive(false);
					skull.transform.Find("Shield").gameObject.SetActive(false);

				}
			// The spawned copy removes itself after 3 seconds.
			Destroy(skull,3);
			}
	}
}
