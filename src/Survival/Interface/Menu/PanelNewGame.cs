/*
 * Runs the new-game screen. Show closes the accept, cloud and tutorial overlays. A slot click
 * calls NewGame with the slot id: a free slot opens the tutorial window, an occupied one asks for
 * confirmation. Either tutorial answer starts the game through PanelMenu.NewGame, then applies the
 * chosen difficulty and saves.
 */
using Survival.BaseData;
using UnityEngine;

namespace Survival.Interface.Menu
{
    public class PanelNewGame : MonoBehaviour
    {
        public PanelMenu panelMenu;
        public GameObject panelCloudSave;
        public GameObject panelAccept;
        public GameObject TutorialWindow;
        public PanelMenuSlot[] slots;
        private Difficult difficult;

        public void Show()
        {
            gameObject.SetActive(true);
            PanelAcceptHide();
            CloudSaveHide();
            TutorialHide();
        }

        /// <summary>
        /// Each slot's data is cleared on hide. The slots read the disk again when they are next
        /// enabled.
        /// </summary>
        public void Hide()
        {
            gameObject.SetActive(false);
            foreach (var slot in slots)
            {
                slot.HideSlot();
            }
        }

        public void TutorialShow()
        {
            TutorialWindow.SetActive(true);
        }

        public void TutorialHide()
        {
            TutorialWindow.SetActive(false);
        }

        public void CloudSaveShow()
        {
            panelCloudSave.SetActive(true);
        }

        public void CloudSaveHide()
        {
            panelCloudSave.SetActive(false);
        }

        public void PanelAcceptShow()
        {
            panelAccept.SetActive(true);
        }

        public void PanelAcceptHide()
        {
            panelAccept.SetActive(false);
        }

        public void NewGame(int id, bool isNew)
        {
            SaveController.CurrentSlot = id;
            if (isNew)
            {
                // Если слот свободен, либо выбран - то начинаем новую игру.
                CreateNewGame();
            }
            else
            {
                // в противном случае - предупреждаем что всё уничтожится.
                PanelAcceptShow();
            }
        }

        public void CreateNewGame()
        {
            TutorialShow();
        }

        /// <summary>
        /// true asks SaveController to pick a cloud file, and the answer arrives in
        /// CallbackFileName. false clears the cloud file name of the current slot.
        /// </summary>
        public void UseCloud(bool use)
        {
            if (use)
            {
                SaveController.SelectSlotToSave(CallbackFileName);
            }
            else
            {
                SaveController.SetCloudFileName(SaveController.CurrentSlot, string.Empty);
            }
        }

        /// <summary>
        /// A null or empty name is stored as string.Empty, the same value UseCloud(false) writes.
        /// </summary>
        private void CallbackFileName(string fileName)
        {
            if (fileName != null && fileName.Length > 0)
            {
                SaveController.SetCloudFileName(SaveController.CurrentSlot, fileName);
            }
            else
            {
                SaveController.SetCloudFileName(SaveController.CurrentSlot, string.Empty);
            }
        }

        /// <summary>
        /// HARD becomes EASY and every other value becomes HARD. The new value is sent to
        /// analytics.
        /// </summary>
        public void SetDifficult()
        {
            difficult = difficult == Difficult.HARD ? Difficult.EASY : Difficult.HARD;
            MyAnalytics.SetDifficult(difficult);
        }

        /// <summary>
        /// PanelMenu.NewGame sets CurrentSlot to the pixel or normal slot, replacing the id picked
        /// in NewGame(id, ...). SceneManager.LoadScene finishes on the next frame, so the
        /// difficulty and the save below still run in the current scene.
        /// </summary>
        public void YesTutorial()
        {
            panelMenu.NewGame();
            MyPlayer.instance.difficult.difficult = difficult;
            TutorialHide();
            SceneIsland.instance.saveManager.SaveGame(null);
        }

        public void NoTutorial()
        {
            panelMenu.NewGame();
            MyPlayer.instance.difficult.difficult = difficult;
            TutorialHide();
            SceneIsland.instance.saveManager.SaveGame(null);
        }
    }
}
