/*
 * Projectile that flies forward, disables itself after ten seconds, and on a sphere-cast hit makes
 * the player attack the hit transform and plays an explosion.
 */
using UnityEngine;

public class Fireboll : MonoBehaviour {
	public float speed = 10.0f;
	public float power;

    RaycastHit hit;
    /// <summary>
    /// Lifetime in seconds; OnEnable resets it, so each time the object is re-enabled it gets a
    /// full ten seconds again.
    /// </summary>
    private float timer = 10f;
    public ParticleSystem Explosion;

    void OnEnable ()
    {
        timer = 10f;
    }

	void Disable () {
		gameObject.SetActive (false);
	}

	void Update () {
        timer -= Time.deltaTime;
        if (timer <= 0f)
            Disable();

        transform.Translate(transform.forward * Time.deltaTime * speed, Space.World);

		// Looks ahead twice this frame's travel with radius 1: at speed 10 and 0.02 s per frame
		// the cast reaches 0.4 units.
		if (Physics.SphereCast(transform.position, 1, transform.forward, out hit, Time.deltaTime * speed*2))
		{
            Debug.Log("popali: " + hit.transform.name);
            // Power is cut to an int, so a power of 7.9 deals 7.
            MyPlayer.instance.Attack(hit.transform, (int)power);
            Explosion.transform.position = transform.position + transform.forward * Time.deltaTime * speed;
            Explosion.Play();
            Disable();
		}
	}
}
