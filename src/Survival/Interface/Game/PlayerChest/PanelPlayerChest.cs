using UnityEngine;

namespace Survival.Interface.Game.PlayerChest
{
    /// <summary>
    /// The player's storage chest: opened by EventPlayerChestOpen once Init has run.
    /// </summary>
    public class PanelPlayerChest : MonoBehaviour
    {
        /// <summary>
        /// Id of the open chest.
        /// </summary>
        public int chestId;

        public void Init()
        {
            Events.instance.AddListener<EventPlayerChestOpen>(PlayerChestOpenListener);
            gameObject.SetActive(false);
        }

        private void PlayerChestOpenListener(EventPlayerChestOpen arg)
        {
            chestId = arg.id;
            gameObject.SetActive(true);
        }
    }
}
