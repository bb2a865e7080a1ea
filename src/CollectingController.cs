/*
 * Tracks one egg collection. Awake publishes the static instance, builds a Collection with a fixed
 * id and a cap of 20, restores its count from ParseObjects temp data and gathers the UniqueObject
 * of each child of the egg parent. CheckCollection, given a picked-up object, hides it, raises the
 * count, writes it back to the temp data and refreshes the interaction panel.
 */
using UnityEngine;

public class CollectingController : MonoBehaviour
{
	public static CollectingController instance;

	public Collection NasatoceratopsEgg;

	public Transform NasatoceratopsEggParent;
	public UniqueObject[] NasatoceratopsEggs;

	private ShopTemplate MapNasatoceratopsTemplate;

	public void Awake()
	{
		instance = this;
		Init();
	}

	private void Init()
	{
		NasatoceratopsEgg = new Collection();
		NasatoceratopsEgg.name = "Nasatoceratops_Egg";
		// CheckCollection compares this id with UniqueObject.typeId to recognize eggs.
		NasatoceratopsEgg.id = 100011;
		NasatoceratopsEgg.maxCount = 20;
		// ParseObjects.instance must already be set when this Awake runs.
		NasatoceratopsEgg.currentCount = ParseObjects.instance.Temp.NasatoceratopsEggCollectionCount;

		if (NasatoceratopsEggParent != null)
		{
			// A child without a UniqueObject leaves a null entry in the array.
			NasatoceratopsEggs = new UniqueObject[NasatoceratopsEggParent.childCount];
			for (int i = 0; i < NasatoceratopsEggParent.childCount; i++)
			{
				NasatoceratopsEggs[i] = NasatoceratopsEggParent.GetChild(i).GetComponent<UniqueObject>();
			}
		}
		else
			NasatoceratopsEggs = new UniqueObject[0];


	}

	public void CheckCollection(UniqueObject obj)
	{
		if (obj.typeId == NasatoceratopsEgg.id)
		{
            obj.Hide();
            NasatoceratopsEgg.Add();
            ParseObjects.instance.Temp.NasatoceratopsEggCollectionCount = NasatoceratopsEgg.currentCount;
            SceneController.instance.panelInteraction.ShowCollection();
			// The map offer is refreshed only while Balance.eggMap is false.
			if (!Balance.eggMap)
			{
                SceneController.instance.panelInteraction.UpdateMapNasatoceratopsOffer();
			}

		}
	}

	/// <summary>
	/// Returns false when the shop has no template with that name.
	/// </summary>
	private bool TryGetTemplate(string temName, out ShopTemplate template)
	{
		template = ParseObjects.instance.shop.GetTemplate(temName);
		return (template != null);
	}

}


/// <summary>
/// A counter capped at maxCount: at 20 of 20, Add leaves the count at 20, and IsComplete stays true
/// from then on.
/// </summary>
public class Collection
{
	public string name;
	public int id;
	public int maxCount;
	public int currentCount;

	public bool IsComplete()
	{
		return currentCount >= maxCount;
	}

	public void Add()
	{
		if (currentCount < maxCount)
			currentCount++;
	}
}
