using System;
using System.Collections.Generic;
using UnityEngine;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// The pet window: the list of pets (PanelPetTemplate entries) and the card of the selected
	/// one (PanelPetTame).
	/// </summary>
	public class PanelPet : MonoBehaviour
	{
		public PanelPetTame panelPetTame;
		/// <summary>
		/// The hidden entry each creature's entry is copied from, and the list they go in.
		/// </summary>
		public PanelPetTemplate template;
		public Transform content;

		private List<PanelPetTemplate> childObject = new List<PanelPetTemplate>();
		private int selectId;

		/// <summary>
		/// One entry per creature that can be tamed, in the catalogue's order.
		/// </summary>
		private void OnEnable()
		{
			NPCTemplate[] npcs = Array.FindAll(ParseObjects.instance.npcs.Templates, x => !string.IsNullOrEmpty(x.tame.item));
			for (int i = 0; i < npcs.Length; i++)
			{
				PanelPetTemplate child = GetChild(i);
				child.Set(i, npcs[i]);
				child.LoadImage();
			}
			UpdateChild();
			Events.instance.AddListener<EventTamePetResurrect>(TamePetResurrectListener);
		}

		private void OnDisable()
		{
			Events.instance.RemoveListener<EventTamePetResurrect>(TamePetResurrectListener);
			foreach (PanelPetTemplate child in childObject)
			{
				child.HideImage();
			}
		}

		/// <summary>
		/// A pet back to life (its timer ran out) leaves the revive panel.
		/// </summary>
		private void TamePetResurrectListener(EventTamePetResurrect arg)
		{
			UpdateChild();
		}

		/// <summary>
		/// Selects the list entry and shows its pet on the card.
		/// </summary>
		public void SelectSlot(int id)
		{
			selectId = id;
			foreach (PanelPetTemplate child in childObject)
			{
				child.Select(child.id == id);
			}
			panelPetTame.Set(childObject[id].npc);
		}

		/// <summary>
		/// Refreshes the list entries and the card after the pets changed.
		/// </summary>
		public void UpdateChild()
		{
			foreach (PanelPetTemplate child in childObject)
			{
				child.UpdateData();
			}
			SelectSlot(selectId);
		}

		private PanelPetTemplate GetChild(int i)
		{
			while (i >= childObject.Count)
			{
				GameObject go = Instantiate(template.gameObject, content);
				go.name = "Item_" + childObject.Count;
				go.SetActive(true);
				childObject.Add(go.GetComponent<PanelPetTemplate>());
			}
			return childObject[i];
		}
	}
}
