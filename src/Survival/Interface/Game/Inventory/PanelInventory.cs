using UnityEngine;

namespace Survival.Interface.Game.Inventory
{
	/// <summary>
	/// The inventory window.
	/// </summary>
	public class PanelInventory : MonoBehaviour
	{
	}
}
