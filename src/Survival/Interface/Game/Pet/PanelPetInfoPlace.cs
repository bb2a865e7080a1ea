using UnityEngine;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// Tells where the item that tames a pet is found (a pet got from eggs).
	/// </summary>
	public class PanelPetInfoPlace : MonoBehaviour
	{
		public void Show(NPCTemplate npc)
		{
			throw new System.NotImplementedException();
		}
	}
}
