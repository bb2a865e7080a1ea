/*
 * A harvestable scene object that swaps its renderers between static, outline and dissolving
 * material sets. Spawning marks it ACTIVE with static materials. Despawning turns off its collider
 * and runs a dissolve that ends in RESPAWN with the object inactive. When CheckOnBuilding reports
 * true it is hidden instead. ShowToDistance activates only ACTIVE objects and HideToDistance
 * deactivates only those.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

public class ResourceObject : UniqueObject
{
	private enum ResourcesMaterial
	{
		staticMat,
		dissolvingMat,
		outlineMat
	}

	public Material[] dissolvingMat;
	public Material[] staticMat;
	public Material[] outlineMat;
	private List<Renderer> rendsList;
	private ResourcesMaterial currentMat = ResourcesMaterial.staticMat;
	private bool InStateChange;


	public void Awake ()
	{
		ResourceObject = this;
	}

	public override void Show ()
	{
		// Marking RESPAWN here also makes a later DespawnObject return early.
		if (CheckOnBuilding ()) {
			Hide ();
			thisState = ResourceState.RESPAWN;
			return;
		}
		base.Show ();
		SetStaticMaterials ();
	}

	public override void SpawnObject ()
	{
		if (CheckOnBuilding ()) {
			Hide ();
			return;
		}
		thisState = ResourceState.ACTIVE;
		base.SpawnObject ();
		SetStaticMaterials ();
		SetCollider (true);
	}

	public override void DespawnObject ()
	{
		if (thisState == ResourceState.RESPAWN) {
			return;
		}
		base.DespawnObject ();
		SetCollider (false);
		// The flag stops a second call from starting another dissolve while one runs; Despawn
		// clears it when done.
		if (!InStateChange) {
			InStateChange = true;
			StartCoroutine (Despawn ());
		}
	}

	public void ShowToDistance ()
	{
		if (thisState.Equals (ResourceState.ACTIVE)) {
			gameObject.SetActive (true);
		} else {
			gameObject.SetActive (false);
		}
	}

	public void HideToDistance ()
	{
		if (thisState.Equals (ResourceState.ACTIVE)) {
			gameObject.SetActive (false);
		}
	}

	IEnumerator Despawn ()
	{
		// The slice value starts at 3 and drops by TIME_DELTA every 0.05 s until it reaches 0,
		// feeding _Range on the dissolving materials.
		float sliceAmount = 3;
		SetDissolvingMaterials ();
		while (true) {
			sliceAmount -= TIME_DELTA;
			if (sliceAmount <= 0) {
				break;
			}
			SetSliceAmount (sliceAmount);
			yield return new WaitForSeconds (0.05f);
		}
		thisState = ResourceState.RESPAWN;
		InStateChange = false;
		gameObject.SetActive (false);
	}

	public void OutlineObject ()
	{
		// SetMaterials maps by index, so outlining runs only when both arrays have the same
		// length.
		if (outlineMat.Length == staticMat.Length) {
			if (currentMat == ResourcesMaterial.staticMat) {
				currentMat = ResourcesMaterial.outlineMat;
				SetMaterials (staticMat, outlineMat);
			}
		}
	}

	public void DeOutlineObject ()
	{
		if (outlineMat.Length == staticMat.Length) {
			if (currentMat == ResourcesMaterial.outlineMat) {
				SetMaterials (outlineMat, staticMat);
				currentMat = ResourcesMaterial.staticMat;
			}
		}
	}

	[ContextMenu ("SetStaticMaterials")]
	void SetStaticMaterials ()
	{
		// Any dissolving material found is swapped for the static one at the same index.
		SetMaterials (dissolvingMat, staticMat, true);
		currentMat = ResourcesMaterial.staticMat;
	}

	[ContextMenu ("SetDissolvingMaterials")]
	void SetDissolvingMaterials ()
	{
		SetMaterials (outlineMat, dissolvingMat, true);
		currentMat = ResourcesMaterial.dissolvingMat;
	}

	void SetMaterials (Material[] fromMats, Material[] toMats, bool isAll = false)
	{
		FindRenderers (isAll);
		foreach (var rend in rendsList) {
			Material[] mats = rend.sharedMaterials;
			// Each material found in fromMats at position p becomes toMats[p] and others are left
			// alone; the array is assigned back because sharedMaterials returns a copy.
			for (int i = 0; i < mats.Length; i++) {
				var position = MaterialInArray (mats [i], fromMats);
				if (position >= 0) {
					mats [i] = toMats [position];
				}
			}
			rend.sharedMaterials = mats;
		}
		ClearRenderers ();
	}

	void SetSliceAmount (float value)
	{
		// The value goes onto the Material objects themselves, so every renderer sharing them sees
		// it.
		foreach (var mat in dissolvingMat) {
			mat.SetFloat ("_Range", value);
		}
	}

	void FindRenderers (bool isAll)
	{
		// Cached until ClearRenderers, which SetMaterials calls after each pass, so each call
		// scans again.
		if (rendsList != null)
			return;
		rendsList = new List<Renderer> ();
		if (transform.childCount == 0) {
			rendsList.AddRange (GetComponents<Renderer> ());
		} else {
			rendsList.AddRange (GetComponentsInChildren<Renderer> ());
		}
	}

	void ClearRenderers ()
	{
		rendsList = null;
	}

	int MaterialInArray (Material mat, Material[] array)
	{
		for (int i = 0; i < array.Length; i++) {
			if (array [i].Equals (mat)) {
				return i;
			}
		}
		return -1;
	}
}
