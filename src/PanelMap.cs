/*
 * Draws the world map. The player marker follows the player every frame, bed and grave markers
 * show when their saved positions are non-zero, and egg markers are made on demand when
 * Balance.eggMap is set. World X/Z are shifted by offset and scaled by mapLenght / realLength.
 * Cave regions use the fixed StumpPosition instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PanelMap : MonoBehaviour
{
    public RectTransform MapPlayer;

    public RectTransform Grave;
    public RectTransform Bed;

    public RectTransform Egg;

    public List<RectTransform> Eggs;
    public List<Image> EggIndicatorsImage;

    public Sprite EggActive;
    public Sprite EggRespawn;
    public bool EggFirstTime;

    /// <summary>
    /// Added to the world X/Z before scaling.
    /// </summary>
    private Vector2 offset = new Vector2(93, 65);
    public float mapLenght = 350;
    public float realLength = 1000f;
    float mapToReal;
    bool isInit;

    public RectTransform Content;
    public Slider Zoom;
    float mapScale = 1.0f;

    /// <summary>
    /// Fixed map point used for anything in a cave region instead of its real coordinates.
    /// </summary>
    Vector2 StumpPosition = new Vector2(57, -61);

    public void Start()
    {
        Zoom.value = 3;
    }

    void Init()
    {
        // The ratio and zoom are set on the first enable only, so later changes to mapLenght or
        // realLength are not picked up.
        if (isInit)
        {
            return;
        }
        isInit = true;
        // With the defaults this is 350 / 1000 = 0.35.
        mapToReal = mapLenght / realLength;
        mapScale = Zoom.value;
        Content.localScale = Vector2.one * mapScale;

    }

    void OnEnable()
    {
        Init();
        // Vector3.zero means no bed position is saved; the same rule holds for the grave below.
        if (MyPlayer.instance.bedPosition != Vector3.zero)
        {
            SetBedOn(MyPlayer.instance.bedPosition);
        }
        else
        {
            SetBedOff();
        }

        if (MyPlayer.instance.diePosition != Vector3.zero)
        {
            SetGraveOn(MyPlayer.instance.diePosition);
        }
        else
        {
            SetGraveOff();
        }

        UpdatePlayerPos();

        if (Balance.eggMap)
        {
            ShowEggPosition();
        }

    }
  

    void OnDisable()
    {
        Resources.UnloadUnusedAssets();
    }

    void Update()
    {
        UpdatePlayerPos();
    }

    void UpdatePlayerPos()
    {
        Transform playerTransform = SceneIsland.instance.player;
        Vector2 pos = realToMap(playerTransform.position);
        // The player uses an exact region name, while the bed and grave match any region
        // containing "Cave".
        if (SceneIsland.instance.Region == "Cave_Island_1_Tree")
        {
            pos = StumpPosition;
        }
        MapPlayer.anchoredPosition = pos;
        // Yaw 0 gives 270° on the map and yaw 90 gives 180°, so the marker turns opposite to the
        // world yaw.
        MapPlayer.localEulerAngles = new Vector3(0, 0, 270 - playerTransform.eulerAngles.y);
    }

    void SetBedOn(Vector3 BedPosition)
    {
        Bed.gameObject.SetActive(true);
        if (MyPlayer.instance.bedRegion.Contains("Cave"))
        {
            Bed.anchoredPosition = StumpPosition;
        }
        else
        {
            Bed.anchoredPosition = realToMap(BedPosition);
        }
    }

    void SetBedOff()
    {
        Bed.gameObject.SetActive(false);
        Bed.anchoredPosition = Vector2.zero;
    }
    void SetGraveOn(Vector3 deadPlayerPosition)
    {
        Grave.gameObject.SetActive(true);
        if (MyPlayer.instance.dieRegion.Contains("Cave"))
        {
            Grave.anchoredPosition = StumpPosition;
        }
        else
        {
            Grave.anchoredPosition = realToMap(deadPlayerPosition);
        }

    }

    void SetGraveOff()
    {
        Grave.gameObject.SetActive(false);
        Grave.anchoredPosition = Vector2.zero;
    }

    public void ZoomValueChange()
    {
        mapScale = Zoom.value;
        Content.localScale = Vector2.one * mapScale;
    }

    public void ShowEggPosition()
    {
        for (int i = 0; i < CollectingController.instance.NasatoceratopsEggs.Length; i++)
        {
            UpdateEggPosition(CollectingController.instance.NasatoceratopsEggs[i], i);
        }

        if (EggFirstTime)
        {
            // Only the first pass fades markers in; markers made later appear at once.
            EggFirstTime = false;
        }
    }

    /// <summary>
    /// Moves egg marker number to the egg, creating one when the list is short. A RESPAWN state
    /// shows EggRespawn, and any other state shows EggActive.
    /// </summary>
    public void UpdateEggPosition(UniqueObject egg, int number)
    {
        // Makes a new marker when the list has no entry for this index yet.
        if (Eggs.Count <= number)
        {
            RectTransform obj = Instantiate(Egg);
            Image objImg = obj.GetComponent<Image>();
            if (EggFirstTime)
            {
                // First-time markers start fully transparent. The tween fades them in over 1.5 s,
                // and SetUpdate(true) runs it on unscaled time.
                objImg.color = new Color(1, 1, 1, 0);
            }
            obj.gameObject.SetActive(true);
            obj.SetParent(Egg.transform.parent);
            obj.transform.localScale = Egg.transform.localScale;
            Eggs.Add(obj);
            EggIndicatorsImage.Add(objImg);
            if (EggFirstTime)
            {
                objImg.DOFade(1, 1.5f).SetUpdate(true).Play();
            }
        }
        Eggs[number].anchoredPosition = realToMap(egg.transform.position);
        bool status = true;
        if(egg.thisState == UniqueObject.ResourceState.RESPAWN)
            status = false;
        UpdateEggStatus(number, status);
    }

    public void UpdateEggStatus(int number, bool status)
    {
        // Numbers without a marker are ignored.
        if(Eggs.Count <= number)
        {
            return;
        }

        if (status)
        {
            EggIndicatorsImage[number].sprite = EggActive;
        }
        else
        {
            EggIndicatorsImage[number].sprite = EggRespawn;
        }
    }
    
    Vector2 realToMap(Vector3 realPosition)
    {
        // The height y is ignored. World (107, y, 135) plus offset gives (200, 200), times 0.35
        // gives (70, 70). Before Init, mapToReal is 0 and every point maps to (0, 0).
        return (new Vector2(realPosition.x, realPosition.z) + offset) * mapToReal;
    }
}
