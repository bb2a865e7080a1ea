using UnityEngine;

namespace Survival.Interface.Game.Craft
{
    /// <summary>
    /// The crafting page of the options screen.
    /// </summary>
    public class PanelCraft : MonoBehaviour
    {
    }
}
