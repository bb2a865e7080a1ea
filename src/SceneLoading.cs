/*
 * Drives a persistent loading overlay with a spinning loader and handles travel between regions.
 * LoadScene unloads the current region and its extra scenes, shows the overlay, subscribes a
 * one-shot SceneLoaded handler and loads the target additively, using a -Low variant at low
 * quality. SceneLoaded makes the new scene active, syncs the cave effect and extra scenes, loads
 * the save, hides the overlay and sets the build button. The new-game path loads Island_1, starts
 * a fresh save, puts the player at the bed, and shows the panel and tutorial through the camera's
 * start rotation. The overlay is also hidden when the UI-loaded event fires.
 */
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoading : MonoBehaviour {

    #region Singleton
    private static SceneLoading _instance;
    public static SceneLoading instance {
        get {
            // Finds the object in the scene when this is read before Awake has run; Awake later
            // assigns it directly.
            if ( _instance == null )
                _instance = FindObjectOfType<SceneLoading>();
            return _instance;
        }
    }
    #endregion
    public GameObject sceneLoading;

    public Transform loader;
    public enum spawnMode { SPAWNPOINT, GATE }
    public spawnMode SpawnMode;
    private bool IsLoading;
    public float SPEED = 10f;
    /// <summary>
    /// Holds the per-frame loader rotation subscription.
    /// </summary>
    private UniRx.CompositeDisposable _disposable = new UniRx.CompositeDisposable ();

    private void Awake () {
        // Keeps this object alive across scene changes so the overlay can span region loads.
        DontDestroyOnLoad ( transform );
        Events.instance.AddListener<EventUILoaded> ( UILoadedListener );
         // Turns the loader by SPEED degrees about Z every frame, so the rate follows the frame
         // rate: at 60 fps and 10 degrees that is 600 degrees per second.
         UniRx.Observable.EveryUpdate ()
            .Subscribe ( x => {
                loader.transform.Rotate ( 0, 0, SPEED );
            } )
            .AddTo ( _disposable );
        sceneLoading.SetActive ( false );
         _instance = this;
    }

    private void UILoadedListener ( EventUILoaded arg ) { 
        sceneLoading.SetActive ( false );
    }

    public void LoadScene ( string SceneName, spawnMode _spawnMode ) {
        // A second call while a load is in flight is ignored until SceneLoaded clears the flag.
        if (!IsLoading)
        { 
            IsLoading = true;
            SpawnMode = _spawnMode;
            // Music and pet are cleared before the old region is unloaded.
            Purification ();
            UnloadSceneWithAdditive();
            sceneLoading.SetActive ( true );
            // The handler removes itself on its first call, so it reacts only to the next scene
            // load that finishes.
            SceneManager.sceneLoaded += SceneLoaded;
            // Low quality picks a separate scene variant, so Island_1 becomes Island_1-Low.
            if(QualityManager.isLow)
                SceneName += "-Low";
            AsyncOperation op = SceneManager.LoadSceneAsync ( SceneName, LoadSceneMode.Additive );
        }
    }
    /// <summary>
    /// Reconciles the current template's extra scenes with the quality level. Each scene that
    /// supports the level is loaded if absent, and each one that does not is unloaded if present,
    /// so repeated calls do not load duplicates.
    /// </summary>
    public void LoadAdditiveScene()
    {  
        SceneTemplate currentScene = SceneIsland.instance.CurrentScene;
        if (currentScene.additional_scene != null) { 
            for (int i=0;i<currentScene.additional_scene.Length;i++)
            {  
              if (currentScene.additional_scene[i].ContainQualityLevel(MyGameManager.qualityLevel))
                {
                    // IsValid is false for a scene that is not currently loaded, which keeps a
                    // second copy from being loaded.
                    if (!SceneManager.GetSceneByName(currentScene.additional_scene[i].name).IsValid())
                    {  
                        AsyncOperation op = SceneManager.LoadSceneAsync(currentScene.additional_scene[i].name, LoadSceneMode.Additive);
                    }
                }
                if(!currentScene.additional_scene[i].ContainQualityLevel(MyGameManager.qualityLevel))
                {
                    if (SceneManager.GetSceneByName(currentScene.additional_scene[i].name).IsValid())
                    {
                        AsyncOperation op = SceneManager.UnloadSceneAsync(currentScene.additional_scene[i].name);
                     }
                }

            }

        }
       
    }

    private void UnloadSceneWithAdditive()
    {  
        // Uses the region and template that SceneIsland holds at call time, unloading the region
        // first and then any of that template's extra scenes that are loaded.
        string currentRegion = SceneIsland.instance.Region;
        AsyncOperation op = SceneManager.UnloadSceneAsync(currentRegion);
        SceneTemplate currentScene = SceneIsland.instance.CurrentScene;
        if (currentScene.additional_scene == null)
            return;
        for (int i=0;i< currentScene.additional_scene.Length;i++)
        {
            if (SceneManager.GetSceneByName(currentScene.additional_scene[i].name).IsValid())
            {
                AsyncOperation op1 = SceneManager.UnloadSceneAsync(currentScene.additional_scene[i].name);
            }
        }
    }

    private void Purification () {
        MyMusic.instance.Purification ();
        MyPlayer.instance.pet.PetRemove ();
    }

    private void SceneLoaded ( Scene scene, LoadSceneMode mode ) {
        // Making the new scene active puts objects created afterwards, and the lighting settings,
        // in that scene.
        SceneManager.SetActiveScene ( scene );
        SceneManager.sceneLoaded -= SceneLoaded;
        if(SceneIsland.instance.CurrentScene.useWeather)
            SceneController.instance.caveEffect.SetActive (false);
        else
            SceneController.instance.caveEffect.SetActive (true);
        LoadAdditiveScene();
        SceneIsland.instance.saveManager.LoadGame ( true );
        sceneLoading.SetActive ( false );
        // Clearing the flag here reopens LoadScene for the next trip.
        IsLoading = false;

        if(SceneIsland.instance.CurrentScene.canBuild)
            SceneController.instance.panelInteraction.BuildButtonOn();
        else SceneController.instance.panelInteraction.BuildButtonOff();
    }


    /// <summary>
    /// LoadScene in Additive mode completes on the next frame, and SceneLoadedNewGame then runs
    /// once and unsubscribes.
    /// </summary>
    public void LoadSceneNewGame () {

        sceneLoading.SetActive ( true );

        SceneManager.sceneLoaded += SceneLoadedNewGame;
        string sceneToLoad = "Island_1";
        SceneManager.LoadScene ( sceneToLoad, LoadSceneMode.Additive ); 
    }

    private void SceneLoadedNewGame ( Scene scene, LoadSceneMode mode ) {
        SceneIsland.instance.saveManager.NewGame ();
        MyPlayer.instance.inMenu = false;
        SceneManager.SetActiveScene ( scene );
        SceneManager.sceneLoaded -= SceneLoadedNewGame;
        // The cave effect is switched off without checking the template's weather flag.
        SceneController.instance.caveEffect.SetActive (false);
        LoadAdditiveScene();
        SceneIsland.instance.saveManager.SetPlayerOnBedPosition ();
        // StartGameComplete is handed to the camera's start rotation, which shows the panel and
        // starts the tutorial, while the overlay is hidden right away.
        SceneIsland.instance.cameraController.settings.StartRotation ( StartGameComplete );
        sceneLoading.SetActive ( false );
    }

    private void StartGameComplete () {
        SceneController.instance.panelController.Show ();
        TutorialController.instance.StartTutorial ();
    }
}
