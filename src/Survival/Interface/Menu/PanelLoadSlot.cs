/*
 * Menu load screen. PanelLoad shows itself, and on Hide it also hides every slot. Each
 * PanelLoadSlot is labelled with a 1-based number and loads its save through PanelMenu when
 * clicked. It can also pull a cloud save: the chosen file name is bound to the slot id, and the
 * load callback replaces the slot data and refreshes it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace Survival.Interface.Menu
{
    public class PanelLoad : MonoBehaviour
    {
        public PanelMenuSlot[] slots;
        
        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
            foreach (var slot in slots)
            {
                slot.HideSlot();
            }
        }
    }

    public class PanelLoadSlot : PanelMenuSlot
    {
        public PanelMenu panelMenu;
        public GameObject btnCloudLoad;
        public Text SlotNumber;
        
        void Start()
        {
            // Ids are zero-based, so slot 0 is shown with the number 1.
            SlotNumber.text = Localization.GetText("#SlotNumber") + " " + (id + 1);
        }

        public override void UpdateSlot()
        {
            base.UpdateSlot();

            // The cloud button is hidden after every refresh, including one triggered by a cloud
            // load.
            btnCloudLoad.SetActive(false);
        }

        public override void HideSlot()
        {
            base.HideSlot();
            SetBtn(false);
        }

        public override void ClickSlot()
        {
            // Passes the slot data by ref, so PanelMenu may replace it.
            panelMenu.Load(id, ref data);
        }

        public void LoadFromCloud()
        {
            SaveController.SelectSlotToLoad(SelectSlotToLoadCallBack);
        }

        private void SelectSlotToLoadCallBack(string fileName)
        {
            // A null or empty file name means no file was chosen, and nothing is loaded.
            if (fileName == null ||fileName.Length <= 0) return;
            Debug.Log("SelectSlotToLoadCallBack " + fileName);
            SaveController.SetCloudFileName(id, fileName);

            SaveController.LoadFromCloud(id, LoadFromCloudDataCallBack, LoadFromCloudDataURLCallBack);
        }

        private void LoadFromCloudDataCallBack(SaveLoad loadData)
        {
            // A null result keeps the slot's current data unchanged.
            if (loadData == null) return;
            data = loadData;
            UpdateSlot();
        }

        private void LoadFromCloudDataURLCallBack(string loadDataURL)
        {
            // An empty or null URL skips the icon coroutine.
            if (loadDataURL == null || loadDataURL == string.Empty) return;
            StartCoroutine(LoadIcon(loadDataURL));
        }

        private IEnumerator LoadIcon(string url)
        {
            yield break;
        }
    }
}
