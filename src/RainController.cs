/*
 * Keeps a rain particle emitter above and behind the player. Each physics step it eases the
 * emission rate, the rain sound volume and, when fog is on, the fog range toward their targets.
 * Rain stops while a periodic check finds a roof or water.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RainController : MonoBehaviour
{
	private float ChechRoofDist = 15.5f;
	const float IntensityMax = 2000;

	[Range (0, IntensityMax)]
	public float
		Intensity;
	public AverageFPS AFPS;
	public MySound sndRain;
	ParticleSystem ps;

	[HideInInspector]
	public float
		intensity;
	public float FogRange;
	bool roof;
	bool rain;

	// Use this for initialization
	void Start ()
	{
		ps = transform.GetChild (0).GetComponent<ParticleSystem> ();
		FogRange = 1;
		AFPS.RangeFog = 1;
	}

	void FixedUpdate ()
	{
		// Under a roof intensity drops to 0 at once; otherwise each step moves it deltaTime/5 of
		// the way toward Intensity, about 0.4% per step at 0.02 s.
		intensity = !roof ? Mathf.Lerp (intensity, Intensity, Time.deltaTime / 5) : 0;
		if (MyGameManager.fog) {
			AFPS.RangeFog = Mathf.Lerp (AFPS.RangeFog, FogRange, Time.deltaTime / 5);
			AFPS.UpdateFog ();
		}
		transform.position = SceneIsland.instance.player.position + Vector3.up * 10 + SceneIsland.instance.player.forward * -5;
		transform.rotation = Quaternion.Euler (0, SceneIsland.instance.player.eulerAngles.y, 0);
		var emission = ps.emission;
		if (intensity > 10) {
			// Volume scales linearly, so intensity 1000 gives localVolume 0.5.
			sndRain.localVolume = 1 * (intensity / IntensityMax);
			sndRain.audio.volume = MySound.volume * sndRain.localVolume;
			emission.rate = intensity;
			if (!rain && !roof) {
				sndRain.play (0);
				rain = true;
				StartCoroutine (RoofCheck ());
			}
		} else {
			// When a roof forces intensity to 0, this branch skips the stop, so RoofCheck keeps
			// running and can clear roof again.
			if (rain && !roof) {
				sndRain.localVolume = 0;
				sndRain.stop ();
				rain = false;
				StopAllCoroutines ();
			}
			emission.rate = 0;
		}
	}

	IEnumerator RoofCheck ()
	{
		while (true) {
			roof = Physics.Raycast (SceneIsland.instance.player.position + Vector3.up * ChechRoofDist, Vector3.up, ChechRoofDist);
			if (!roof) {
				roof = UserControlPerson.instance.m_Character.inWater;
			}
			yield return new WaitForSeconds (1);
		}
	}
}
