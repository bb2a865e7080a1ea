/*
 * Runs the main menu screen. Show enables each continue button only when a save exists for that
 * mode, hides the overlay windows, sets MyPlayer.instance.inMenu to true and returns to the mode
 * chooser. The menu appears only after Init has subscribed to EventUILoaded, and OnDestroy removes
 * that listener. Picking normal or pixel mode sets QualityManager.isLow before a game starts.
 * NewGame uses that flag to choose the save slot, and StartGame then loads the "SceneLoader" scene
 * with SceneLoader.NextScene already set.
 */
using System;
using DG.Tweening;
using NORBENIA.GDPR;
using Survival.Incendent;
using Survival.Interface.RewardedChest;
using Survival.Quest;
using Survival.Timer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Action = System.Action;

namespace Survival.Interface.Menu
{
    public class PanelMenu : MonoBehaviour
    {
        /// <summary>
        /// Enabled by Show only when SaveController.CurrentNormalSlot is not -1.
        /// </summary>
        [SerializeField]
        private Button btnNormalContinue;

        [SerializeField]
        private Text textNormalContinue;

        [SerializeField]
        private Button btnPixelContinue;

        [SerializeField]
        private Text textPixelContinue;
        public Button btnOtherApp;
        public GameObject panelAccept;
        public GameObject TutorialWindow;
        public GameObject News;

        [SerializeField] private Transform LeftArrow;

        [SerializeField] private Image LeftArrowImage;

        [SerializeField] private Transform RightArrow;

        [SerializeField] private Image RightArrowImage;

        [SerializeField] private GameObject PixelLogo;
        [SerializeField] private GameObject NormalLogo;

        [SerializeField] private GameObject NormalType;
        [SerializeField] private GameObject PixelType;
        [SerializeField] private GameObject SelectType;

        [SerializeField] private GameObject PixelOffer;

        [SerializeField] private GameObject PRIVACY_POLICY;

        private TimerChecker _timerChecker;

        private MenuQuestContainer _menuQuestContainer;

        private void Start()
        {
            MyAnalytics.LaunchApp();
            MyAnalytics.FirstLaunchBegin();
            // Each arrow scales to 1.2 and fades to full alpha over 1.5 s and back, endlessly (-1
            // loops, Yoyo). The right pair starts 0.8 s later, so the two arrows pulse out of
            // step.
            LeftArrow.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.5f).SetLoops(-1, LoopType.Yoyo);
            LeftArrowImage.DOFade(1, 1.5f).SetLoops(-1, LoopType.Yoyo);
            RightArrow.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.5f).SetLoops(-1, LoopType.Yoyo).SetDelay(0.8f);
            RightArrowImage.DOFade(1, 1.5f).SetLoops(-1, LoopType.Yoyo).SetDelay(0.8f);
            // IAP initialization is requested only while MyIAP reports it is not initialized. The
            // pixel mode restore is requested on every Start.
            if (!MyIAP.instance.isInitialize)
            {
                MApplication.instance.InitMyIAP();
            }
            MyIAP.instance.RestorePixelMod();
        }

        /// <summary>
        /// Until this runs, nothing shows the menu when the UI finishes loading. OnDestroy removes
        /// the same listener.
        /// </summary>
        public void Init()
        {
            Events.instance.AddListener<EventUILoaded>(UILoadedListener);
        }

        private void OnDestroy()
        {
            Events.instance.RemoveListener<EventUILoaded>(UILoadedListener);
        }

        private void UILoadedListener(EventUILoaded arg)
        {
            Show();
        }

        public void Show()
        {
            gameObject.SetActive(true);
            TutorialHide();
            PanelAcceptHide();
            // -1 means there is no save for that mode. A missing save gives a disabled button with
            // half-transparent white text. An existing save gives a dark olive label.
            if (SaveController.CurrentNormalSlot != -1)
            {
                btnNormalContinue.interactable = true;
                textNormalContinue.color = new Color(0.1529f, 0.1882f, 0.0627f);
            }
            else
            {
                btnNormalContinue.interactable = false;
                textNormalContinue.color = new Color(1, 1, 1, 0.5f);
            }
            if (SaveController.CurrentPixelSlot != -1)
            {
                btnPixelContinue.interactable = true;
                textPixelContinue.color = new Color(1, 1, 1, 1f);
            }
            else
            {
                btnPixelContinue.interactable = false;
                textPixelContinue.color = new Color(1, 1, 1, 0.5f);
            }
            btnOtherApp.interactable = OtherAppManager.instance.enable;
            // While this is true, the chest timer in RewardedVideoChecker skips its drops.
            MyPlayer.instance.inMenu = true;
            PromoHub.Show();
            // Each Show returns to the mode selection, so the per-mode panels start hidden.
            ResetType();
        }

        public void Hide()
        {
            PromoHub.Hide();
            MyPlayer.instance.inMenu = false;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// A new game, or a save with no stored region, starts in "Island_1". Otherwise the saved
        /// region is used. In both cases QualityManager.prefixScene is appended, so the same region
        /// maps to a different scene per quality mode. NextScene has to be set before the loader
        /// scene is loaded.
        /// </summary>
        public void StartGame(bool IsNew = false)
        {
            Hide();
            // Temp.playerRegion is read after this reset, just below.
            ParseObjects.Reset();
            string scene = "Island_1";
            if (!IsNew && ParseObjects.instance.Temp.playerRegion != null)
            {
                scene = ParseObjects.instance.Temp.playerRegion;
            }
            SceneLoader.NextScene = scene + QualityManager.prefixScene;
            SceneManager.LoadScene("SceneLoader");
        }

        private void StartGameComplete()
        {
            MyPlayer.instance.inMenu = false;
            SceneController.instance.panelController.Show();
            RewardedVideoChecker.Instance.StartChestTimer();
        }

        /// <summary>
        /// The slot comes from the mode picked earlier by ChooseNormalType or ChoosePixelType,
        /// which set QualityManager.isLow. The parsed objects are cleared, and StartGame(true)
        /// forces the default island.
        /// </summary>
        public void NewGame()
        {
            SceneLoadManager.IsNewGame = true;
            if (QualityManager.isLow)
            {
                SaveController.CurrentSlot = SaveController.PIXEL_SLOT;
            }
            else
            {
                SaveController.CurrentSlot = SaveController.NORMAL_SLOT;
            }
            ParseObjects.Clear();
            StartGame(true);
        }

        /// <summary>
        /// Sets the slot, loads it through the island save manager, then continues in the saved
        /// region through StartGame.
        /// </summary>
        public void Load(int id, ref SaveLoad data)
        {
            SaveController.CurrentSlot = id;
            SceneIsland.instance.saveManager.LoadGame(false);
            StartGame();
        }

        public void BthRateAppClick()
        {
            SceneOther.instance.panelRateUs.ShowPanel(false);
        }

        public void OpenReviewBtn()
        {
            MyOpenURL.OpenUrlReview();
        }

        public void PanelAcceptShow()
        {
            panelAccept.SetActive(true);
        }

        public void PanelAcceptHide()
        {
            panelAccept.SetActive(false);
        }

        /// <summary>
        /// A free slot goes straight to CreateNewGame. An occupied slot first shows the accept
        /// panel.
        /// </summary>
        public void NewGame(int id, bool isNew)
        {
            SaveController.CurrentSlot = id;
            if (isNew)
            {
                CreateNewGame();
            }
            else
            {
                PanelAcceptShow();
            }
        }

        public void ExitTheGame()
        {
            Debug.Log("*************退出当前游戏***************");
            CytarenSdk.Instance.OnQuitGame();
        }

        /// <summary>
        /// The immediate start happens only when CurrentSlot is -1. NewGame(id, ...) stores id
        /// first, so any real id arriving here shows the accept panel instead.
        /// </summary>
        public void CreateNewGame()
        {
            if (SaveController.CurrentSlot == -1)
            {
                NoTutorial();
            }
            else
            {
                PanelAcceptShow();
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

        /// <summary>
        /// YesTutorial and NoTutorial run the same two steps: start a new game, then hide the
        /// tutorial window.
        /// </summary>
        public void YesTutorial()
        {
            NewGame();
            TutorialHide();
        }

        public void NoTutorial()
        {
            NewGame();
            TutorialHide();
        }

        public void CloseNews()
        {
            News.SetActive(false);
        }

        /// <summary>
        /// Shows both logos and the selector and hides both mode panels. The privacy policy button
        /// is shown only when the GDPR settings report the player is in the EU.
        /// </summary>
        public void ResetType()
        {
            PRIVACY_POLICY.SetActive(global::NORBENIA.GDPR.Settings.InEU);
            PixelLogo.SetActive(true);
            NormalLogo.SetActive(true);
            SelectType.SetActive(true);
            NormalType.SetActive(false);
            PixelType.SetActive(false);
        }

        /// <summary>
        /// Switches to normal quality, keeps only the normal logo and opens the normal mode panel.
        /// </summary>
        public void ChooseNormalType()
        {
            QualityManager.isLow = false;
            PixelLogo.SetActive(false);
            SelectType.SetActive(false);
            NormalType.SetActive(true);
            PixelType.SetActive(false);
            PRIVACY_POLICY.SetActive(false);
        }

        /// <summary>
        /// Pixel mode needs Balance.pixelMod. Without it only the offer panel opens, and
        /// QualityManager.isLow keeps its old value.
        /// </summary>
        public void ChoosePixelType()
        {
            if (Balance.pixelMod)
            {
                QualityManager.isLow = true;
                NormalLogo.SetActive(false);
                Debug.Log("222222222");
                SelectType.SetActive(false);
                NormalType.SetActive(false);
                PixelType.SetActive(true);
                PRIVACY_POLICY.SetActive(false);
            }
            else
            {
                PixelOffer.SetActive(true);
            }
        }

        private static Action ut;
        /// <summary>
        /// Opens the GDPR canvas with an empty callback, so closing it triggers nothing here.
        /// </summary>
        public void PRIVACYPOLICYOpen()
        {
            GDPRCanvas.instance.Show(true, () => { });
        }
    }
}
