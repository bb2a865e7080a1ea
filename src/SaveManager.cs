/*
 * Drives saving and loading for the island scene. Awake starts two main-thread UniRx timers that
 * save main and trash data every SAVE_INTERVAL minutes, and the same pair is saved on quit and on
 * pause. SaveData and SaveGame can run a one-shot callback held in AfterSave, then unload unused
 * assets. LoadGame, NewGame and the death buttons reset UI, player and spawners in a fixed order
 * and end with WorldEvents.PlayerTP. TakeScreanShot renders a dedicated camera into a texture for
 * a callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using Survival.Interface.Game.Die;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Pet;

public class SaveManager : MonoBehaviour
{
    public SpawnResourceController spawnResourceController;
    public SpawnAnimalController spawnAnimalController;

    /// <summary>
    /// Stops overlapping TakeScreanShot runs; it is set before the frame wait and cleared just
    /// before the callback.
    /// </summary>
    private bool isSaveScreanShot;
    /// <summary>
    /// A one-shot callback. It is replaced only when a non-null argument is passed, runs once after
    /// the save, then is cleared.
    /// </summary>
    Action AfterSave;

    AutoSave autoSave;

    /// <summary>
    /// Each timer subscription has its own bag, so clearing the bags stops both autosaves.
    /// </summary>
    CompositeDisposable _delayMainSave = new CompositeDisposable();
    CompositeDisposable _delayTrashSave = new CompositeDisposable();

    private void Awake()
    {
        autoSave = GetComponent<AutoSave>();

        // Unsubscribes itself in ClearDisposables, so the timers stop on the first scene unload
        // after Awake.
        SceneManager.sceneUnloaded += ClearDisposables;

        // The value is taken as minutes, e.g. 5 saves every 5 minutes; Interval first fires after
        // one full period, not at start.
        double autoSaveCooldown = ParseObjects.instance.defaultValue.SAVE_INTERVAL;

        Observable.Interval(TimeSpan.FromMinutes(autoSaveCooldown),Scheduler.MainThread)
            .Subscribe(x =>
            {
                MyPlayer.instance.SaveMainData();
                Debug.Log("Auto SaveMainData");
            })
            .AddTo(_delayMainSave);
        
        Observable.Interval(TimeSpan.FromMinutes(autoSaveCooldown), Scheduler.MainThread)
            .Subscribe(x =>
            {
                MyPlayer.instance.SaveTrashData();
                Debug.Log("Auto SaveTrashData");
            })
            .AddTo(_delayTrashSave);
    }

    /// <summary>
    /// CompositeDisposable.Clear disposes the held subscriptions, which ends both intervals.
    /// </summary>
    void ClearDisposables(Scene CurrentScene)
    {
        _delayMainSave.Clear();
        _delayTrashSave.Clear();
        SceneManager.sceneUnloaded -= ClearDisposables;
    }

    public void SaveOffers()
    {
        OfferChecker.Instance.SaveAllOffers();
    }

    public void SavePets()
    {
    }

    void OnApplicationQuit()
    {
        MyPlayer.instance.SaveMainData();
        MyPlayer.instance.SaveTrashData();
    }

    /// <summary>
    /// Saves only when the app goes to the background, not when it resumes.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            MyPlayer.instance.SaveMainData();
            MyPlayer.instance.SaveTrashData();
        }
    }

    /// <summary>
    /// Unlike SaveGame, this does not copy player or pet transforms, and it also saves the pet
    /// timers.
    /// </summary>
    public void SaveData(Action afterSave = null)
    {
        if (afterSave != null)
            this.AfterSave = afterSave;
        MyPlayer.instance.SaveMainData();
        MyPlayer.instance.SaveTrashData();
        PetTimerChecker.instance.Save();
        if (AfterSave != null)
        {
            AfterSave();
            this.AfterSave = null;
        }
        // UnloadUnusedAssets runs asynchronously and frees only assets that nothing references.
        Resources.UnloadUnusedAssets();
    }

    public void SaveSceneData()
    {
        MyPlayer.instance.SaveMainData();
        MyPlayer.instance.SaveTrashData();
    }

    /// <summary>
    /// The live transforms are copied into MyPlayer before MyPlayer.Save writes it. The pet's
    /// transform is copied only when the pet is initialized and its object exists in the scene.
    /// </summary>
    public void SaveGame(Action afterSave = null)
    {
        if (afterSave != null)
            this.AfterSave = afterSave;
        if (MyPlayer.instance.pet.IsInit && SceneIsland.instance.tameManager.Pet)
        {
            MyPlayer.instance.pet.position = SceneIsland.instance.tameManager.Pet.transform.position;
            MyPlayer.instance.pet.rotation = SceneIsland.instance.tameManager.Pet.transform.rotation;
        }
        MyPlayer.instance.savePosition = UserControlPerson.instance.position;
        MyPlayer.instance.saveRotation = UserControlPerson.instance.rotation;
        MyPlayer.instance.Save();
        if (AfterSave != null)
        {
            AfterSave();
            this.AfterSave = null;
        }
        Resources.UnloadUnusedAssets();
    }

    public bool LoadGame( int slot )
    {
        SaveLoad save = new SaveLoad();
        return true;
    }

    /// <summary>
    /// ParseObjects is reset first. Player data loads only when a slot is chosen (CurrentSlot above
    /// -1), and the saved transform is applied only while inMenu. Spawners and autosave load in
    /// every case.
    /// </summary>
    public void LoadGame(bool IsGate = false)
    {
        ParseObjects.Reset();
        MyPlayer.instance.UnEquipAll();
        MyPlayer.instance.pet.PetDieClose();
        SceneController.instance.panelInteraction.OnGroundEnter();
        SceneController.instance.UnderwaterPanel.Hide();
        if (SaveController.CurrentSlot > -1)
        {
            MyPlayer.instance.Load();
            if (MyPlayer.instance.inMenu)
            {
                UserControlPerson.instance.SetPosition(MyPlayer.instance.savePosition, MyPlayer.instance.saveRotation);
            }
        }
        spawnResourceController.Load();
        spawnAnimalController.Load();
        autoSave.Load();

        // Runs after the position is final, so listeners see the loaded spot.
        WorldEvents.PlayerTP();
        // A saved riding state is restored by pressing the saddle button through the same panel
        // the player uses.
        if (MyPlayer.instance.pet.isRiding)
        {
            SceneController.instance.panelInteractionTame.BtnSaddleClick();
        }
    }

    public void BtnResurrectClick()
    {
        MyPlayer.instance.Resurrect();
        SceneController.instance.panelDie.Hide();
    }

    public void BtnMoveToBedClick()
    {
        // On HARD the pet is removed and non-equipped items are dropped and deleted before
        // respawn. The after-resurrect panel is shown only here.
        if (MyPlayer.instance.difficult.difficult == Difficult.HARD)
        {
            MyPlayer.instance.pet.PetRemove();
            SceneController.instance.panelInteractionTame.PetRemove();
            MyPlayer.instance.DropNotEqip();
            MyPlayer.instance.DeleteNotEqip();
            SceneController.instance.panelAfterResurrect.Show();
        }
        // Recorded before SetPlayerOnBedPosition moves the player, so these hold the place of
        // death.
        MyPlayer.instance.diePosition = UserControlPerson.instance.position;
        MyPlayer.instance.dieRegion = SceneIsland.instance.Region;

        SetPlayerOnBedPosition();

        MyPlayer.instance.Resurrect();
        SceneController.instance.panelDie.Hide();
    }

    public void SetPlayerOnBedPosition()
    {
        SceneOption.instance.panelOption.Hide();
        if (MyPlayer.instance.pet.isRiding)
        {
            SceneController.instance.panelInteractionTame.BtnUnSaddleClick();
        }
        // A zero bedPosition means no bed is set, and the scene's SpawnPoint is used instead.
        if (MyPlayer.instance.bedPosition == Vector3.zero)
        {
            UserControlPerson.instance.position = SceneIsland.instance.SpawnPoint.position;
            UserControlPerson.instance.rotation = SceneIsland.instance.SpawnPoint.rotation;
        }
        else
        {
            // For a bed in another region, scene data is saved and that region loads in SPAWNPOINT
            // mode. There SceneIsland.GetSpawnPoint puts the player on the bed, because bedRegion
            // then matches.
            if (MyPlayer.instance.bedRegion != SceneIsland.instance.Region)
            {
                SceneIsland.instance.saveManager.SaveSceneData();
                SceneLoading.instance.LoadScene(MyPlayer.instance.bedRegion, SceneLoading.spawnMode.SPAWNPOINT);
            }
            UserControlPerson.instance.position = MyPlayer.instance.bedPosition;
            UserControlPerson.instance.rotation = Quaternion.Euler(Vector3.zero);
        }
        SceneController.instance.panelInteraction.OnGroundEnter();
        SceneController.instance.UnderwaterPanel.Hide();
        // Clears water state left over from before the teleport; float.MinValue puts the water
        // line below any height.
        UserControlPerson.instance.m_Character.inWater = false;
        UserControlPerson.instance.m_Character.onWater = false;
        UserControlPerson.instance.m_Character._waterLine = float.MinValue;
        WorldEvents.PlayerTP();
    }

    public void SetThirdPerson()
    {
        UserControlPerson.instance.SetCamera( false );
    }

    /// <summary>
    /// The slot is chosen by quality first, because the incident lists below are indexed by
    /// CurrentSlot.
    /// </summary>
    public void NewGame()
    {
        if (QualityManager.isLow)
        {
            SaveController.CurrentSlot = SaveController.PIXEL_SLOT;
        }
        else
        {
            SaveController.CurrentSlot = SaveController.NORMAL_SLOT;
        }
        MyPlayer.instance.Clear();
        MyPlayer.instance.UnEquipAll();
        MyPlayer.instance.pet.PetRemove();
        ParseObjects.instance.DespawnedResources.despawnResource.Clear();
        ParseObjects.instance.DespawnedResources.despawnAnimals.Clear();
        MyPlayer.instance.NewGame();
        ParseObjects.instance.Stats.playerStats.Clear();
        MyPlayer.instance.UpdateStats();
        UserControlPerson.instance.SetPosition(SceneIsland.instance.SpawnPoint.position, SceneIsland.instance.SpawnPoint.rotation);
        SceneController.instance.panelInteraction.OnGroundEnter();
        spawnResourceController.Load();
        spawnAnimalController.Load();

        // The weather is initialized before SaveGame, so the first save of the new game follows
        // the reset.
        FindObjectOfType<TOD_Weather>().Init();
        SaveGame();
        autoSave.Load();

        ParseObjects.instance.CurrentUserIncendents.Started[SaveController.CurrentSlot].Clear();
        ParseObjects.instance.CurrentUserIncendents.Completed[SaveController.CurrentSlot].Clear();
        ParseObjects.instance.CurrentUserIncendents.Failed[SaveController.CurrentSlot].Clear();
        ParseObjects.instance.incendent = null;

        UserControlPerson.instance.m_Character.inWater = false;
        UserControlPerson.instance.m_Character.onWater = false;
        UserControlPerson.instance.m_Character._waterLine = float.MinValue;
        WorldEvents.PlayerTP();
        SceneController.instance.UnderwaterPanel.Hide();
    }

    /// <summary>
    /// Runs as a coroutine and does nothing while another capture is running. The texture given to
    /// the callback is destroyed right after the callback returns, so the callback must use or copy
    /// it at once.
    /// </summary>
    public IEnumerator TakeScreanShot(Action<Texture2D> callback, int resize = 2)
    {
        if( isSaveScreanShot ) yield break;

        isSaveScreanShot = true;
        // Waits until rendering of the frame has finished before capturing.
        yield return new WaitForEndOfFrame();
        int width = Screen.width ;
        int height = Screen.height;
        RenderTexture rt = new RenderTexture(width, height, 24, RenderTextureFormat.ARGB32);
        var screenCam = SceneIsland.instance.CameraScreenShot;
        screenCam.gameObject.SetActive(true);
        screenCam.targetTexture = rt;
        screenCam.Render();
        screenCam.Render();
        RenderTexture.active = rt;
        Texture2D screenShot = new Texture2D(width, height, TextureFormat.RGB24, true);
        // ReadPixels reads from RenderTexture.active, which must be rt at this point.
        screenShot.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
        screenShot.Apply();
        
        screenCam.gameObject.SetActive(false);
        screenCam.targetTexture = null;
        // Resetting the active target and destroying rt frees the temporary GPU texture.
        RenderTexture.active = null; // reduce GPU load
        Destroy(rt);
        if(resize == 1)
        {
            isSaveScreanShot = false;
            callback( screenShot );
            Destroy(screenShot);
            yield break;
        }
        // resize photo
        int adjustedHeight = screenShot.height / (resize * resize);
        int adjustedWidth = screenShot.width / (resize * resize);
        Texture2D screenShotResize = new Texture2D(adjustedWidth, adjustedHeight, TextureFormat.RGB24, false);
        // GetPixels(resize) reads mip level resize. For resize 2 on 1920x1080, the size is divided
        // by 4, giving 480x270, the same size as mip level 2.
        screenShotResize.SetPixels(screenShot.GetPixels(resize));
        screenShotResize.Apply();
        isSaveScreanShot = false;
        callback( screenShotResize );

        Destroy(screenShotResize);
        Destroy(screenShot);
    }
}
