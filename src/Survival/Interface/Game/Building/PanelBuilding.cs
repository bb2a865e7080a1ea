using UnityEngine;

namespace Survival.Interface.Game.Building
{
    /// <summary>
    /// Controls shown while building.
    /// </summary>
    public class PanelBuilding : MonoBehaviour
    {
    }
}
