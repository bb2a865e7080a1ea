/*
 * Manages the tamed-pet buttons. Every 0.5 s it refreshes whether the feed, pet-type switch and
 * saddle buttons can be pressed, and it listens for a new or removed pet. Saddling and unsaddling
 * swap which of the objPlayer, objPlayerSwim and objRide groups are shown, and set the static
 * OnTheMount flag. PetRemove unsaddles and then tells the tame manager to remove the pet;
 * PanelInteractionRide routes pet removal here too.
 */
using UnityEngine;
using UnityEngine.UI;
using MSystem.Utility;

public class PanelInteractionTame : MonoBehaviour
{
    private const float WAIT_TIME = 0.5f;
    /// <summary>
    /// Saddling is allowed only while MyUtils.getDistanceXZ between the pet and the player is at
    /// most this value.
    /// </summary>
    private const float TAME_DIST = 1500;
    private const float DESPAEN_AFTER = 60;

    public PanelInteraction panelInteraction;
    public PanelInteractionRide panelInteractionRide;

    public Button btnSaddle;
    public Button btnSwichPetType;
    public Button btnNursePet;

    public Sprite[] spritePetType;

    public GameObject[] objPlayer;
    public GameObject[] objPlayerSwim;
    public GameObject[] objRide;

    public GameObject BtnSwithAction;

    /// <summary>
    /// Static, so it is shared by all instances and can be read without a reference. It is set true
    /// on saddle and false on unsaddle.
    /// </summary>
    public static bool OnTheMount = false;

    void OnEnable()
    {
        InvokeRepeating("CheckSaddleDistance", WAIT_TIME, WAIT_TIME);
        Events.instance.AddListener<EventTameNewPet>(TameNewPetListener);
        Events.instance.AddListener<EventTamePetRemove>(TamePetRemoveListener);
    }

    private void OnDisable()
    {
        CancelInvoke("CheckSaddleDistance");
        Events.instance.RemoveListener<EventTameNewPet>(TameNewPetListener);
        Events.instance.RemoveListener<EventTamePetRemove>(TamePetRemoveListener);
    }

    void TameNewPetListener(EventTameNewPet arg)
    {
        panelInteraction.CheckAll();
        UpdateImgSwichPetType();
    }

    void TamePetRemoveListener(EventTamePetRemove arg)
    {
        PetRemove();
    }

    public void PetRemove()
    {
        // Unsaddling comes before removal so the player is not left riding a removed pet.
        // BtnUnSaddleClick does nothing when not riding.
        BtnUnSaddleClick();
        SceneIsland.instance.tameManager.PetRemove();
    }

    void CheckSaddleDistance()
    {
        UpdateBtnNursePet();
        UpdateBtnSwichPetType();
        UpdateBtnSaddle();
    }

    public void BtnSwithPetTypeClick()
    {
        int typeInt = (int)MyPlayer.instance.pet.type;
        // Pre-increment then modulo cycles 0→1→2→0, so spritePetType needs at least three sprites,
        // indexed by type.
        typeInt = ++typeInt % 3;
        MyPlayer.instance.pet.type = (PlayerPetType)typeInt;

        UpdateImgSwichPetType();

        PlayerSound.SwitchPlayerPetType(MyPlayer.instance.pet.type);
    }

    public void BtnSaddleClick()
    {
        UserControlPerson.instance.SetRide(SceneIsland.instance.tameManager.Pet);

        // The rate-us prompt is shown on the first saddle only, guarded by its static flag.
        if (!PanelRateUs.RateUsDinoSaddle)
        {
            PanelRateUs.RateUsDinoSaddle = true;
            WorldEvents.ShowRateUs();
        }

        SetActiveArray(objRide, true);
        SetActiveArray(objPlayerSwim, false);
        SetActiveArray(objPlayer, false);

        OnTheMount = true;
        BtnSwithAction.SetActive(false);
    }



    public void BtnUnSaddleClick()
    {
        if (!MyPlayer.instance.pet.isRiding)
        {
            return;
        }
        BtnSwithAction.SetActive(true);
        UserControlPerson.instance.SetUnRide(SceneIsland.instance.tameManager.Pet);
        SetActiveArray(objPlayer, true);
        SetActiveArray(objRide, false);
        btnSaddle.gameObject.SetActive(true);

        OnTheMount = false;
        
    }

    public void AddPetHPButton()
    {
        PlayerItemsTemplate food = MyPlayer.instance.items.GetItemType(WeaponType.Food);
        if (food != null)
        {
            MyPlayer.instance.UseItemPet(food);
        }
    }

    void UpdateImgSwichPetType()
    {
        btnSwichPetType.GetComponent<Image>().sprite = spritePetType[(int)MyPlayer.instance.pet.type];
    }

    void UpdateBtnSwichPetType()
    {
        btnSwichPetType.interactable = 
            MyPlayer.instance.pet.IsInit && 
            MyPlayer.instance.pet.template.tame != null &&
            MyPlayer.instance.pet.template.tame.can_attack;
    }

    void UpdateBtnSaddle()
    {
        if (MyPlayer.instance.pet.IsInit && 
            MyPlayer.instance.pet.template.tame != null &&
            MyPlayer.instance.pet.template.tame.can_ride &&
            SceneIsland.instance.tameManager.Pet != null &&
            MyUtils.getDistanceXZ(SceneIsland.instance.tameManager.Pet.transform, SceneIsland.instance.player) <= TAME_DIST)
        {
            btnSaddle.interactable = true;
        }
        else
        {
            btnSaddle.interactable = false;
        }
    }

    void UpdateBtnNursePet()
    {
        // Feeding is enabled only for an initialised pet below MAX_HP while the player holds a
        // Food item. AddPetHPButton uses the same lookup.
        bool canFeed = false;
        if (MyPlayer.instance.pet.IsInit &&
            MyPlayer.instance.pet.HP < MyPlayer.instance.pet.MAX_HP)
        {
            PlayerItemsTemplate food = MyPlayer.instance.items.GetItemType(WeaponType.Food);
            if (food != null)
            {
                canFeed = true;
            }
        }

        btnNursePet.interactable = canFeed;
    }

    void SetActiveArray(GameObject[] objs, bool value)
    {
        // Every element of the array must be assigned, or SetActive throws on a missing one.
        foreach(GameObject obj in objs)
        {
            obj.SetActive(value);
        }
    }
}
