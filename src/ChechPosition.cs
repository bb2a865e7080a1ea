/*
 * Editor utility that removes child objects lying within one unit of an earlier child and logs how
 * many it removed.
 */
using UnityEngine;

public class ChechPosition : MonoBehaviour {

	public ChechPosition () {
		
	}

	
	/// <summary>
	/// DestroyImmediate removes child j at once and shifts the next child into index j, which is
	/// why j is decremented after each removal.
	/// </summary>
	[ContextMenu("Check")]
	public void Check () {
		int destroyed=0;

		for (int i = 0; i < transform.childCount; i++) {
			var pos = transform.GetChild (i).position;
			for (int j = i+1; j < transform.childCount; j++) {
				var obj = transform.GetChild (j);
				var pos2 = obj.position;
				float dist = Vector3.Distance (pos, pos2);
				if (dist < 1f) {
					destroyed++;
					DestroyImmediate (obj.gameObject);
					j--;
				}
			}
		}

		Debug.Log ("Check end. Destroy: " +destroyed);
	}
}
