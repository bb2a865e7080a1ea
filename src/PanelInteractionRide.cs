/*
 * Drives the riding-mode UI. While enabled it registers a flying virtual axis and polls three
 * callbacks every 0.1 s: one auto-targets, one refreshes the movement buttons, and one drops a
 * selection that has left the pet's stopping range. Tapping a collider through OnPointerDown
 * selects an object tagged "Animals" that has an AnimalObject component. Tapping the same object
 * again goes to BtnActionClick, which asks the tame manager to attack. ActionAttackStart points
 * the pet at the selection, marks the pet busy and runs a cooldown fill that ActionEnd clears.
 * ClearSelectObject resets selectObject and _uniqueObject together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.EventSystems;
using UniRx;

public class PanelInteractionRide : MonoBehaviour
{
    /// <summary>
    /// WAIT_TIME is both the polling period and the step UpdateActionCD subtracts, so the cooldown
    /// fill keeps pace with the repeating timer that drives it.
    /// </summary>
    private const float WAIT_TIME = 0.1f;

    public bool isShow;
    /// <summary>
    /// While true, AutoTargetRepeating repeats the attack click on every tick. Losing application
    /// focus resets it, so a press whose release was never seen does not keep attacking.
    /// </summary>
    public bool btnActionIsDown;

    public GameObject btnMoveUp;
    public GameObject btnMoveDown;
    public Button btnUnSaddle;
    public Button btnAction;
    
    public Sprite spSword;
    public Sprite spSwordAttack;

    public Image imgActionCD;
    Image imgAction;

    Transform selectObject;
    UniqueObject _uniqueObject;

    /// <summary>
    /// delay is the full cooldown length from the last ActionAttackStart, and time is the part
    /// left; UpdateActionCD shows time / delay as the fill.
    /// </summary>
    float delay;
    float time;

    private void OnEnable()
    {
        isShow = true;
        CreateVirtualAxes();
        // The three polls first fire after one WAIT_TIME, so the direct UpdateBtnsStatus call
        // below sets the buttons at once instead of waiting for the first tick.
        InvokeRepeating("AutoTargetRepeating", WAIT_TIME, WAIT_TIME);
        InvokeRepeating("UpdateBtnsStatus", WAIT_TIME, WAIT_TIME);
        InvokeRepeating("CheckDistance", WAIT_TIME, WAIT_TIME);

        Events.instance.AddListener<EventAnimalDespawn>(ActionAnimalDespawn);
        Events.instance.AddListener<EventTamePetRemove>(TamePetRemoveListener);

        UpdateBtnsStatus();
    }
    

    private void OnDisable()
    {
        isShow = false;
        // DestroyVirtualAxes uses the m_flyingVirtualAxis made by CreateVirtualAxes in OnEnable,
        // so the two calls must stay paired.
        DestroyVirtualAxes();
        CancelInvoke("AutoTargetRepeating");
        CancelInvoke("UpdateBtnsStatus");
        CancelInvoke("CheckDistance");

        UpdateBtnsStatus();

        Events.instance.RemoveListener<EventAnimalDespawn>(ActionAnimalDespawn);
        Events.instance.RemoveListener<EventTamePetRemove>(TamePetRemoveListener);
    }

    /// <summary>
    /// Acts only when the despawned id matches the selected animal. It first removes the transform
    /// from autoTarget, which AutoTargetRepeating picks targets from, so the gone animal is not
    /// offered again.
    /// </summary>
    private void ActionAnimalDespawn(EventAnimalDespawn res)
    {
        if (_uniqueObject != null && _uniqueObject.uniqueId == res.objectUniqueId)
        {
            SceneIsland.instance.tameManager.petController.componentManager.autoTarget.Remove(selectObject);
            ClearSelectObject();
        }
    }

    private void TamePetRemoveListener(EventTamePetRemove arg)
    {
        SceneController.instance.panelInteractionTame.PetRemove();
    }

    /// <summary>
    /// Runs every WAIT_TIME during a cooldown. With delay 1 s, after three ticks time is 0.7 and
    /// the fill is 0.7. ActionEnd stops this ticker and zeroes the fill.
    /// </summary>
    void UpdateActionCD()
    {
        time -= WAIT_TIME;
        imgActionCD.fillAmount = time / delay;
    }

    /// <summary>
    /// A raycast miss keeps the current selection, and a hit out of range clears it. A second tap
    /// on the selected transform attacks. Any other hit becomes the new candidate and is vetted by
    /// CheckAll.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);
        if (!Physics.Raycast(ray, out hit))
        {
            return;
        }

        if (!InRange(hit.transform))
        {
            ClearSelectObject();
            return;
        }

        if (selectObject != null && selectObject.Equals(hit.transform))
        {
            BtnActionClick();
        }
        else
        {
            selectObject = hit.transform;
            CheckAll();
        }
    }

    void CheckAll()
    {
        if (selectObject == null)
        {
            ClearSelectObject();
            return;
        }
        
        // Only animals stay selected; anything else is dropped straight after being picked.
        if (!CheckAnimal())
        {
            ClearSelectObject();
        }
    }

    bool CheckAnimal()
    {
        // CompareTo returns 0 only for an exact tag match, so any other tag rejects the object.
        if (selectObject.tag.CompareTo("Animals") != 0)
        {
            return false;
        }
            

        // The result is assigned even when the lookup fails, leaving _uniqueObject null before the
        // caller clears the selection.
        _uniqueObject = selectObject.GetComponent<AnimalObject>();
        if (_uniqueObject == null)
        {
            return false;
        }

        SetActionImage(spSwordAttack);
        return true;
    }

    public void BtnActionDown()
    {
        btnActionIsDown = true;
    }

    public void BtnActionUp()
    {
        btnActionIsDown = false;
    }

    public void BtnActionClick()
    {
        // Clicks are ignored between ActionAttackStart and ActionEnd, which also paces the repeats
        // from a held button.
        if (SceneIsland.instance.tameManager.petController.isBusy)
        {
            return;
        }
        if (_uniqueObject != null)
        {
            SceneIsland.instance.tameManager.AttackButtonClick();
        }
        else
        {
            SceneIsland.instance.tameManager.AttackButtonClick();
        }       

    }

    /// <summary>
    /// Takes the cooldown length and restarts both the ActionEnd timer and the fill ticker, so a
    /// new attack replaces a running cooldown rather than adding a second one.
    /// </summary>
    public void ActionAttackStart(float delay)
    {
        ActionEvent();    

        SceneIsland.instance.tameManager.petController.isBusy = true;

        imgActionCD.fillAmount = 1f;
        time = delay;
        this.delay = delay;
        CancelInvoke("ActionEnd");
        Invoke("ActionEnd", delay);

        CancelInvoke("UpdateActionCD");
        InvokeRepeating("UpdateActionCD", WAIT_TIME, WAIT_TIME);
    }

    void ActionEvent()
    {
        
        // The pet gets the selected animal's transform as its target, or null when nothing is
        // selected.
        if (_uniqueObject != null)
        {
            Debug.Log("_uniqueObject12323213213213213131" + _uniqueObject.name);
            SceneIsland.instance.tameManager.petController.SetTarget(_uniqueObject.transform);
        }
        else
        {
            Debug.Log("SetTartget+++++++++++++=null");
            SceneIsland.instance.tameManager.petController.SetTarget(null);
        }
    }

    void ActionEnd()
    {
        CancelInvoke("UpdateActionCD");
        // ActionEnd runs later through Invoke, so petController is checked again before isBusy is
        // cleared.
        if (SceneIsland.instance.tameManager.petController != null)
        {
            SceneIsland.instance.tameManager.petController.isBusy = false;
        }
        imgActionCD.fillAmount = 0;
    }

    void SetActionImage(Sprite sp)
    {
        // The button's Image is looked up once and cached. If btnAction has none, the sprite is
        // left unchanged.
        if (imgAction == null)
        {
            imgAction = btnAction.GetComponent<Image>();
        }

        if (imgAction != null)
        {
            imgAction.sprite = sp;
        }
    }

    void ClearSelectObject()
    {
        selectObject = null;
        _uniqueObject = null;
        // spSword is the idle icon, and spSwordAttack, set in CheckAnimal, shows that an animal is
        // selected.
        SetActionImage(spSword);
    }

    /// <summary>
    /// Polled every WAIT_TIME. It unselects once the target is beyond the pet's stopping distance.
    /// </summary>
    void CheckDistance()
    {
        if (MyPlayer.instance.pet.IsInit && 
            selectObject != null &&
            !InRange(selectObject))
        {
            ClearSelectObject();
        }
    }

    /// <summary>
    /// Compares squared distances. With stoppingDistanceSqr 9, an object offset (2, 0, 2) from the
    /// pet gives 8 and is in range, while (3, 0, 1) gives 10 and is not. It returns false before
    /// the pet is initialised or for a null transform.
    /// </summary>
    bool InRange(Transform selectTransform)
    {
        if (!MyPlayer.instance.pet.IsInit ||
            selectTransform == null)
        {
            return false;
        }

        Transform mobTransform = selectTransform.transform;

        float dist = (mobTransform.position - SceneIsland.instance.tameManager.Pet.transform.position).sqrMagnitude;

        return dist <= SceneIsland.instance.tameManager.petController.stoppingDistanceSqr;
    }

    /// <summary>
    /// With auto-targeting on, no selection and a scene that uses pets, the pet is pointed at
    /// autoTarget's pick on every tick. That pick becomes the selection only once it is within
    /// range.
    /// </summary>
    void AutoTargetRepeating()
    {
        if (btnActionIsDown)
        {
            BtnActionClick();
        }

        if (MyGameManager.autoTarget && 
            selectObject == null &&
            SceneIsland.instance.CurrentScene.usePet)
        {
            SceneIsland.instance.tameManager.petController.SetTarget(SceneIsland.instance.tameManager.petController.componentManager.autoTarget.GetTaret());

            if (InRange(SceneIsland.instance.tameManager.petController.TargetObject))
            {
                selectObject = SceneIsland.instance.tameManager.petController.TargetObject;
                CheckAll();
            }
        }


    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (!focusStatus)
        {
            btnActionIsDown = false;
        }
    }

    void UpdateBtnsStatus()
    {
        // Every flag requires riding, so when not riding both move buttons hide and unsaddling is
        // allowed.
        bool canFly = MyPlayer.instance.pet.isRiding && MyPlayer.instance.pet.template != null && MyPlayer.instance.pet.template.tame.can_fly;
        bool canSwim = MyPlayer.instance.pet.isRiding && MyPlayer.instance.pet.template != null && MyPlayer.instance.pet.template.tame.canSwim;
        bool canUnderwater = MyPlayer.instance.pet.isRiding && MyPlayer.instance.pet.template != null && MyPlayer.instance.pet.template.tame.canUnderwater;
        bool canBottom = MyPlayer.instance.pet.isRiding && MyPlayer.instance.pet.template != null && MyPlayer.instance.pet.template.tame.canBottom;
        bool isFly = MyPlayer.instance.pet.isRiding && SceneIsland.instance.tameManager.petController != null && SceneIsland.instance.tameManager.petController.isFly;
        bool inWater = MyPlayer.instance.pet.isRiding && SceneIsland.instance.tameManager.petController != null && SceneIsland.instance.tameManager.petController.inWater;
        bool onWater = MyPlayer.instance.pet.isRiding && SceneIsland.instance.tameManager.petController != null && SceneIsland.instance.tameManager.petController.onWater;

        // A canBottom mount hides both buttons. Otherwise Up shows for fliers or in water, and
        // Down shows while flying on a flier, on the surface with a diving mount, or in water.
        if (canBottom)
        {
            btnMoveUp.SetActive(false);
            btnMoveDown.SetActive(false);
        }
        else
        {
            btnMoveUp.SetActive(canFly || inWater);
            btnMoveDown.SetActive((isFly && canFly) || (onWater && canUnderwater) || inWater);
        }

        // Unsaddling is blocked while flying.
        btnUnSaddle.interactable = !isFly;
    }

    /// <summary>
    /// Up and Down push 1 or -1 into the flying axis, and release pushes 0, so the axis only holds
    /// a value while a button is pressed.
    /// </summary>
    public void BtnMoveUpPointerDown()
    {
        m_flyingVirtualAxis.Update(1f);
        CrossPlatformInputManager.SetAxis(FLYING_AXIS_NAME, m_flyingVirtualAxis.GetValue);
    }

    public void BtnMoveDownPointerDown()
    {
        m_flyingVirtualAxis.Update(-1f);
        CrossPlatformInputManager.SetAxis(FLYING_AXIS_NAME, m_flyingVirtualAxis.GetValue);
    }

    public void BtnMovePointerUp()
    {
        m_flyingVirtualAxis.Update(0f);
        CrossPlatformInputManager.SetAxis(FLYING_AXIS_NAME, m_flyingVirtualAxis.GetValue);
    }

    /// <summary>
    /// Anything reading the flying axis through CrossPlatformInputManager must use this same name.
    /// </summary>
    public const string FLYING_AXIS_NAME = "FlyingVirtualAxis";
    private CrossPlatformInputManager.VirtualAxis m_flyingVirtualAxis;

    void CreateVirtualAxes()
    {
        // create new axes based on axes to use  
        m_flyingVirtualAxis = new CrossPlatformInputManager.VirtualAxis(FLYING_AXIS_NAME);

        // register it with the CrossPlatformInputManager  
        CrossPlatformInputManager.RegisterVirtualAxis(m_flyingVirtualAxis);
    }

    void DestroyVirtualAxes()
    {
        CrossPlatformInputManager.UnRegisterVirtualAxis(FLYING_AXIS_NAME);

        // reset the axis' to delete them properly  
        m_flyingVirtualAxis.Remove();
    }

    /// <summary>
    /// These hooks refresh the buttons at once when the medium changes, instead of waiting for the
    /// next poll.
    /// </summary>
    public void OnWaterEnter()
    {
        UpdateBtnsStatus();
    }

    public void OnGroundEnter()
    {
        UpdateBtnsStatus();
    }

    public void OnWaterSwimming()
    {
        UpdateBtnsStatus();
    }

    public void UnderWaterSwimming()
    {
        UpdateBtnsStatus();
    }
}
