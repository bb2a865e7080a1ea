/*
 * Chains additive scene loads one at a time. Each finished load raises the sceneLoaded callback,
 * which starts the next scene from the inspector list and then walks the fixed UI scene list in
 * order. When the rewarded-chest UI scene arrives, it announces that the UI is ready, sets the
 * cave effect from the current island's weather flag, and starts or loads the game.
 */
using System.Collections.Generic;
using Survival.Interface.RewardedChest;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoadManager : MonoBehaviour {

    public List<string> SceneList;
    /// <summary>
    /// Order matters: each entry loads only after the one before it finishes, and the
    /// UI_RewardedChest scene must be the one that ends the chain.
    /// </summary>
    private List<string> UiSceneList = new List<string> { "UI_Controller", "UI_Offer", "UI_Tutorial", "UI_Option", "UI_Other", "UI_Roulette","UI_RewardedChest"};
    public static bool IsNewGame;
    private bool _uiisLoaded = false;
    private string _lastLoadedUi;

    private void Start () {
        if (MyPlayer.instance.inMenu) {
            // Subscribing before the first load lets every completed load drive the next step, and
            // only the menu starts the chain.
            SceneManager.sceneLoaded += sceneLoaded;
            LoadSceneList("Island_1");
        }
    }


    private void OnDestroy () {
        SceneManager.sceneLoaded -= sceneLoaded;
    }

    private void sceneLoaded(Scene scene, LoadSceneMode mode)
    {
        LoadSceneList(scene.name);
    }

    private void LoadSceneList (string name = "Island_1") {
        if (SceneList.Count > 0) {
            AsyncOperation op = SceneManager.LoadSceneAsync(SceneList[0], LoadSceneMode.Additive);
            // Removing the head lets the next callback pick the following scene; with three
            // entries, three callbacks empty the list before UI loading begins.
            SceneList.RemoveAt(0);
             
        }else
        if (!_uiisLoaded) {
            // Before any UI scene loads, _lastLoadedUi is null, so IndexOf gives -1 and index + 1
            // selects UI_Controller.
            int index = UiSceneList.IndexOf(_lastLoadedUi);
            if (name.Contains("UI_RewardedChest"))
            {
                Debug.Log("UiLoaded");
                _uiisLoaded = true;
                WorldEvents.UIIsLoaded();
                if(SceneIsland.instance.CurrentScene.useWeather)
                    SceneController.instance.caveEffect.SetActive (false);
                else
                    SceneController.instance.caveEffect.SetActive (true);
                AfterLoadGame();
            }
            else if(index + 1 < 0 || index + 1  < UiSceneList.Count )
            {
               _lastLoadedUi = UiSceneList[index + 1];
                AsyncOperation op = SceneManager.LoadSceneAsync(UiSceneList[index + 1], LoadSceneMode.Additive);
             }
        }
    }

    private void AfterLoadGame()
    {
        SceneController.instance.panelController.Show();
        RewardedVideoChecker.Instance.StartChestTimer();
        if (IsNewGame) {
                SceneIsland.instance.saveManager.NewGame();
                TutorialController.instance.StartTutorial();
            }
        else {
            SceneIsland.instance.saveManager.LoadGame(false);
        }
        // The menu's own island stays in the menu, which PanelMenu.Show has just shown.
        MyPlayer.instance.inMenu = SceneMenu.instance != null;
        // Cleared so that a later pass through this static flag loads the save unless something
        // sets it again.
        IsNewGame = false;
        if (Balance.pixelMod) {
            MyPlayer.instance.AddPixelModItem();
        }
    }

}
