/*
 * Root of a region scene. Awake sets the static instance, looks up the region's SceneTemplate,
 * loads the player prefab from Resources and spawns the player. SpawnPlayer places the player by
 * SceneLoading's spawn mode: a matching gate point, the bed, or the default SpawnPoint. The player
 * ends up under PlayerParent.
 */
using UnityEngine;

public class SceneIsland : MonoBehaviour {
    public string Region;
	public static SceneIsland instance;
    public SceneTemplate CurrentScene;
	public GameObject   PlayerPrefab;
	public Transform    PlayerParent;
	public Transform    player;
    // скрипт для проверки стоят ли на земле твёрдой или нет
    public ThirdPersonCharacter thirdPersonCharacter;
    public ThirdPersonCameraController cameraController;
	public PlayerAutoTarget playerAutoTarget;
    public TameManager tameManager;
    public SaveManager saveManager;
    public Camera CameraScreenShot;
    public AverageFPS averageFPS;

    public SpawnBuildingController spawnBuildingController;
    public SpawnResourceController spawnResourceController;
    public SpawnAnimalController spawnAnimalController;
    public FindStaticObjects StaticObjects;

	public Transform                groundPlane;
    public Transform SpawnPoint;
    
    [Header("panel Admin only")]
	public WeatherUpdateer weatherUpdater;
	public GameObject consoleObj;
	public GameObject fpsObj;

    void Awake()
    {
        Init();
    }

    public void Init()
    {
        instance = this;
        
        LoadSceneSetting();
        var path = "prefab/Player/PersonCharacter";
        PlayerPrefab = Resources.Load(path) as GameObject;
        SpawnPlayer();
    }
    private void LoadSceneSetting()
    {
        
        CurrentScene = ParseObjects.instance.scene.GetScene( Region );
        
        // The lookup runs first, so an empty Region is only logged after GetScene has already
        // searched with it.
        if (Region == string.Empty) Debug.LogError("Missing region name");
        
    }
    /// <summary>
    /// Gate arrival points; each is matched by the name Spawn_Point_ followed by the region the
    /// player came from.
    /// </summary>
    public System.Collections.Generic.List<Transform> GateSpawnPoints = new System.Collections.Generic.List<Transform>();
    public void SpawnPlayer()
    {
        GameObject person = Instantiate( PlayerPrefab );
        if (person)
        {
            person.GetComponent<UserControlPerson>().Init( this );
        }
        
        // player is used after UserControlPerson.Init and must be set by then.
        if( SceneLoading.instance.SpawnMode == SceneLoading.spawnMode.SPAWNPOINT )
        {
            GetSpawnPoint();
        }
        else if( GateSpawnPoints.Count > 0 ) 
        {
            // Если он пришел из врат, то ставит на точку возвращения
            Transform gatePoint = GateSpawnPoints.Find( t => t.name == "Spawn_Point_" + ParseObjects.instance.Temp.playerRegion );
            // Если точка со значением нашлась
            if( gatePoint != null )
            {
                player.transform.position = gatePoint.position;
                player.transform.rotation = gatePoint.rotation;
            }
            else
            {
                GetSpawnPoint();
            }

        }else
        {
            GetSpawnPoint();
        }
        player.SetParent( PlayerParent );
    }

    /// <summary>
    /// The bed is used only when it is set (non-zero) and lies in this region; the rotation is
    /// reset to identity.
    /// </summary>
    private void GetSpawnPoint()
    {
        if (MyPlayer.instance.bedPosition != Vector3.zero && MyPlayer.instance.bedRegion == Region)
        {
            player.transform.position = MyPlayer.instance.bedPosition;
            player.transform.rotation = Quaternion.Euler( Vector3.zero );
        }
        else
        {
            player.transform.position = SpawnPoint.position;
            player.transform.rotation = SpawnPoint.rotation;
        }
    }

}
