using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game
{
    /// <summary>
    /// The options screen: one toggle per page (inventory, craft, pets, map, shop, ...); the page
    /// of the toggle that is on is shown.
    /// </summary>
    public class PanelOption : MonoBehaviour
    {
        public Toggle[] toggles;
        public GameObject[] groups;

        public Button DinoButton;
        public Button CloseButton;

        public Transform _dinoBackPosition;
        public Transform _dinoArrowPosition;
        public Transform _dodoPanel;
        public Transform _closeArrowPosition;

        public void Init()
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                int index = i;
                toggles[i].onValueChanged.AddListener(isOn =>
                {
                    if (isOn)
                        ShowOnlyGroup(index);
                });
            }
        }

        public void ShowGroup(OptionTabs tab)
        {
            gameObject.SetActive(true);
            ChangeToggle((int)tab);
        }

        public void ChangeToggle(int index)
        {
            if (index >= 0 && index < toggles.Length)
                toggles[index].isOn = true;
            ShowOnlyGroup(index);
        }

        private void ShowOnlyGroup(int index)
        {
            for (int i = 0; i < groups.Length; i++)
                groups[i].SetActive(i == index);
        }

        /// <summary>
        /// The pet button: the pets page; at the tutorial's pet step the tutorial moves on to
        /// taming.
        /// </summary>
        public void DinoClick()
        {
            ShowGroup(OptionTabs.Pet);
            TutorialController tutorial = TutorialController.instance;
            if (tutorial != null && tutorial.IsActive && tutorial.TutorialStep == TutorialController.TutorialSteps.DinoInventory)
                tutorial.SetStep(TutorialController.TutorialSteps.Tame);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The close button; at the tutorial's Close step it also ends the tutorial.
        /// </summary>
        public void Close()
        {
            Hide();
            TutorialController tutorial = TutorialController.instance;
            if (tutorial != null && tutorial.IsActive && tutorial.TutorialStep == TutorialController.TutorialSteps.Close)
                tutorial.SetStep(TutorialController.TutorialSteps.End);
        }
    }
}
