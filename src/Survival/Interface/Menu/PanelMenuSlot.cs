/*
 * Shows one save slot. OnEnable reads slot id from disk into data, then UpdateSlot shows either
 * the saved play time or an empty state. Subclasses override SetSlot, HideSlot and ClickSlot to
 * change the look and the click handling.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Menu
{
    public class PanelMenuSlot : MonoBehaviour
    {
        public int id;
        public GameObject panelLine;
        public Text textSaveTime;
        public Text textNotEnable;
        public GameObject SlotTextContainer;
        private Button _thisBtn;
        protected SaveLoad data;

        public virtual void OnEnable()
        {
            // The slot is re-read on every enable, so it reflects the file as it is now.
            SaveController.LoadFromDisk(id, out data);
            UpdateSlot();
        }

        public virtual void UpdateSlot()
        {
            if (data != null)
            {
                SetSlot();
            }
            else
            {
                HideSlot();
            }
        }

        public virtual void SetSlot()
        {
            SetBtn(true);
            SetLine(true);
            textNotEnable.enabled = false;
            textSaveTime.enabled = true;
            // The statistic is treated as seconds. For example, 3725 becomes "01:02:05", and a
            // value over a day gets a day prefix such as "1.02:03:04".
            TimeSpan timeSpan = TimeSpan.FromSeconds(data.GetStatisticTime());
            textSaveTime.text = timeSpan.ToString();
            SlotTextContainer.SetActive(true);
        }

        /// <summary>
        /// Clearing data makes later checks such as data == null treat the slot as empty. The base
        /// version leaves the button state untouched.
        /// </summary>
        public virtual void HideSlot()
        {
            SetLine(false);
            textNotEnable.enabled = true;
            textSaveTime.enabled = false;
            data = null;
            SlotTextContainer.SetActive(false);
        }

        /// <summary>
        /// The Button is looked up once and cached. If the object has no Button, the call does
        /// nothing.
        /// </summary>
        public virtual void SetBtn(bool value)
        {
            if (_thisBtn == null)
            {
                _thisBtn = GetComponent<Button>();
            }
            if (_thisBtn != null)
            {
                _thisBtn.interactable = value;
            }
        }

        public virtual void SetLine(bool value)
        {
            if (panelLine != null)
            {
                panelLine.SetActive(value);
            }
        }

        public virtual void ClickSlot()
        {
        }
    }
}
