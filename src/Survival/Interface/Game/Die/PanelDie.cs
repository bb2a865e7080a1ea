using UnityEngine;

namespace Survival.Interface.Game.Die
{
    /// <summary>
    /// Death screen: shown on EventPlayerDie once Init has run; the save manager's resurrect
    /// buttons hide it.
    /// </summary>
    public class PanelDie : MonoBehaviour
    {
        public void Init()
        {
            Events.instance.AddListener<EventPlayerDie>(PlayerDieListener);
            gameObject.SetActive(false);
        }

        private void PlayerDieListener(EventPlayerDie arg)
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
