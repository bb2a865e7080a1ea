/*
 * Inspector settings read by ChristmasTreeTrigger: TIME is the seconds between ticks, restore the
 * amount added each tick.
 */
using UnityEngine;

public class ChristmasTree : MonoBehaviour {

	public float TIME = 2;
	public float restore = 5;

	public ChristmasTree () {
		
	}
}
