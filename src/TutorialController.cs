/*
 * Runs a fixed, step-by-step tutorial over the game UI. StartTutorial grants starting items,
 * reports analytics and enters the Gift step; each later SetStep call saves the step number. For
 * each step, SetStep moves an arrow and a highlight backdrop onto one target control, disables the
 * surrounding controls and starts a looping DOTween animation, first killing the tweens of the
 * step before. The DinoInventory and Tame steps collect the controls they disable into arrays, and
 * End re-enables those arrays, so both steps must have run before End.
 */
using DG.Tweening;
using Survival.Interface.Game.Pet;
using Survival.Save;
using UnityEngine;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points at the most recently awakened controller.
    /// </summary>
    public static TutorialController instance;

    public bool IsActive;
    private PanelInteraction panelInteraction;

    [Header("Интерфейс туториала")]
    public GameObject TutorialArrow;
    private RectTransform TutorialArrowRect;
    /// <summary>
    /// Highlight backdrop that each step reparents or moves onto its target; its original parent is
    /// cached as TutorialItemParent in Start.
    /// </summary>
    public RectTransform TutorialBack;
    private RectTransform TutorialItemParent;
    private Transform oldTransform;
    /// <summary>
    /// Buttons and toggles disabled by the DinoInventory and Tame steps, kept so that End can
    /// re-enable exactly these.
    /// </summary>
    private Button[] deactiveButton;
    private Button[] deactiveButton2;
    private Toggle[] deactiveToggle;
    private Button Inventory;
    private RectTransform InventoryRect;

    public TutorialSteps TutorialStep = TutorialSteps.None;

    /// <summary>
    /// sizeDelta values for TutorialBack: WySize1 is used in the Inventory step, verybigSize in
    /// Tame and normalSize in Close.
    /// </summary>
    private Vector2 normalSize = new Vector2(2500, 921);
    private Vector2 bigSize = new Vector2(4100, 1500);
    private Vector2 verybigSize = new Vector2(1950, 1220);
    private Vector2 WySize1 = new Vector2(3500, 842);
    public TutorialController()
    {

    }
    private void Awake()
    {
        instance = this;

    }

    /// <summary>
    /// Reads references from SceneController, so it must run before any SetStep call, and
    /// TutorialBack must still sit under its starting parent at that point.
    /// </summary>
    private void Start()
    {
        panelInteraction = SceneController.instance.panelInteraction;
        TutorialArrowRect = TutorialArrow.GetComponent<RectTransform>();

        Inventory = panelInteraction.Inventory;
        InventoryRect = Inventory.GetComponent<RectTransform>();

        TutorialItemParent = TutorialBack.parent.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Each of the three move helpers starts an endless yoyo of 15 units over 0.2 s from the
    /// current position, and SetUpdate(true) keeps it running while Time.timeScale is zero.
    /// </summary>
    private void AnimationVerticalMove(Transform t)
    {
        t.DOMoveY(t.position.y + 15, 0.2f).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
    }

    private void AnimationHorizontalMove(Transform t)
    {
        t.DOMoveX(t.position.x + 15, 0.2f).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
    }

    private void AnimationDiagonalMove(Transform t)
    {
        t.DOMove(new Vector3(t.position.x + 15, t.position.y + 15, t.position.z), 0.2f).SetLoops(-1, LoopType.Yoyo).
            SetUpdate(true);
    }

    /// <summary>
    /// The shake runs for 1 s with 6 units of horizontal strength and loops forever, but it follows
    /// Time.timeScale because it has no SetUpdate(true).
    /// </summary>
    private void AnimationShakeMove(Transform t)
    {
        t.DOShakePosition(1f, new Vector3(6f, 0, 0f), 10, 90, false, true).
            SetLoops(-1);
    }
    
    

    public void StartTutorial()
    {
        MyPlayer.instance.AddStartItemsTutorial();
        MyAnalytics.Tutorial(1);
        IsActive = true;
        SetStep(TutorialSteps.Gift);
    }

    public void SetStep(TutorialSteps step)
    {
        TutorialStep = step;
        // The step is written at once, so the save knows how far the tutorial went.
        SaveTutorial save = ParseObjects.instance.Tutorial;
        save.TutorialStep = (int)step;
        ParseObjects.instance.Tutorial = save;
        // Forces layout to rebuild so that the anchor positions read below are current for this
        // frame.
        Canvas.ForceUpdateCanvases();
        switch (TutorialStep)
        {
            case TutorialSteps.Gift:
                Inventory.interactable = false;
                Transform t = panelInteraction.OfferPanel.transform;
                // Hides every child of the offer panel, then shows only the gift button, so the
                // gift is the only offer visible.
                for (int i = 0; i < t.childCount; i++)
                {
                    t.GetChild(i).gameObject.SetActive(false);
                }

                panelInteraction.GiftButton.gameObject.SetActive(true);

                panelInteraction._joystick.SetActive(false);
                TutorialArrow.transform.position = panelInteraction._giftArrowPosition.position;
                TutorialArrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90f));

                TutorialArrow.SetActive(true);
                // Parenting the backdrop to the anchor's parent and zeroing anchoredPosition
                // places it on that parent's anchor point.
                TutorialBack.SetParent(panelInteraction._giftArrowPosition.parent);
                TutorialBack.anchoredPosition = new Vector2(0, 0);
                TutorialBack.gameObject.SetActive(true);
                AnimationVerticalMove(TutorialArrow.transform);
                AnimationShakeMove(SceneController.instance.panelInteraction.GiftImage.transform);
                break;
            case TutorialSteps.Inventory:
                Inventory.interactable = true;
                // Stops the endless loops from the Gift step; otherwise the old tweens would keep
                // moving the arrow and the gift image.
                SceneController.instance.panelInteraction.GiftImage.transform.DOKill();
                TutorialArrow.transform.DOKill();
                TutorialArrow.transform.position = panelInteraction._inventoryArrowPosition.position;
                TutorialArrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 45f));

                TutorialArrow.SetActive(true);
                TutorialBack.SetParent(panelInteraction._inventoryArrowPosition.parent);
                TutorialBack.anchoredPosition = new Vector2(0, 0);
                TutorialBack.sizeDelta = WySize1;
                TutorialBack.gameObject.SetActive(true);
                AnimationDiagonalMove(TutorialArrow.transform);
                break;
            case TutorialSteps.DinoInventory:
                TutorialArrow.transform.DOKill();
                // GetComponentsInChildren without arguments returns only active controls, so
                // controls that are inactive now are neither disabled here nor re-enabled at End.
                deactiveButton = SceneOption.instance.panelOption.GetComponentsInChildren<Button>();
                foreach (Button b in deactiveButton)
                {
                    b.interactable = false;
                }

                deactiveToggle = SceneOption.instance.panelOption.GetComponentsInChildren<Toggle>();
                foreach (Toggle toggle in deactiveToggle)
                {
                    toggle.interactable = false;
                }

                // Disables the whole option panel first, then re-enables the one button the player
                // must press.
                SceneOption.instance.panelOption.DinoButton.interactable = true;
                Transform button = SceneOption.instance.panelOption.DinoButton.transform;
                TutorialBack.SetParent(SceneOption.instance.panelOption._dinoBackPosition);
                TutorialBack.anchoredPosition = new Vector2(0, 0);
                TutorialBack.gameObject.SetActive(true);
                TutorialArrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90f));
                // The arrow is snapped to its anchor here, and the coroutine reparents both
                // objects back to TutorialItemParent later; SetParent keeps world position, so
                // they stay where they were placed.
                TutorialArrowRect.SetParent(SceneOption.instance.panelOption._dinoArrowPosition);
                TutorialArrowRect.anchoredPosition = new Vector2(0, 0);
                StartCoroutine(WaitOneFrame());
                TutorialArrow.SetActive(true);
                // The shaken child is stored so the Tame step can stop its shake.
                oldTransform = button.GetChild(0);
                AnimationShakeMove(oldTransform);
                break;
            case TutorialSteps.Tame:
                TutorialArrow.transform.DOKill();
                oldTransform.DOKill();
                Transform _panelDodo = SceneOption.instance.panelOption._dodoPanel;
                // Clicks the first pet template whose id is 0 and stops searching.
                for (int i = 0; i < _panelDodo.childCount; i++)
                {
                    PanelPetTemplate _panelPetTemplate = _panelDodo.GetChild(i).GetComponent<PanelPetTemplate>();
                    if (_panelPetTemplate.id == 0)
                    {
                        _panelPetTemplate.Click();
                        break;
                    }
                }

                // Kept in a second array because deactiveButton still holds the earlier set; End
                // re-enables both.
                deactiveButton2 = SceneOption.instance.panelOption.GetComponentsInChildren<Button>();
                foreach (Button b in deactiveButton2)
                {
                    b.interactable = false;
                }

                SceneOption.instance.panelPet.panelPetTame.TameButton.interactable = true;
                Transform button2 = SceneOption.instance.panelPet.panelPetTame.TameButton.transform;
                TutorialBack.sizeDelta = verybigSize;
                // Unlike the earlier steps, Tame and Close move the backdrop by world position
                // rather than by reparenting it.
                TutorialBack.transform.position = button2.position;
                TutorialBack.gameObject.SetActive(true);
                TutorialArrow.transform.position = SceneOption.instance.panelPet.panelPetTame._tameArrowPosition.position;
                TutorialArrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

                TutorialArrow.SetActive(true);
                AnimationHorizontalMove(TutorialArrow.transform);
                break;
            case TutorialSteps.Close:
                TutorialArrow.transform.DOKill();
                SceneOption.instance.panelOption.CloseButton.interactable = true;
                Transform buttonC = SceneOption.instance.panelOption.CloseButton.transform;
                TutorialBack.sizeDelta = normalSize;
                TutorialBack.transform.position = buttonC.position;
                TutorialBack.gameObject.SetActive(true);
                TutorialArrow.transform.position = SceneOption.instance.panelOption._closeArrowPosition.position;
                TutorialArrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90f));
                TutorialArrow.SetActive(true);
                AnimationVerticalMove(TutorialArrow.transform);
                break;
            case TutorialSteps.End:
                TutorialArrow.transform.DOKill();
                TutorialBack.gameObject.SetActive(false);
                TutorialArrow.SetActive(false);
                panelInteraction._joystick.SetActive(true);
                // Restores every control disabled by the DinoInventory and Tame steps; the UI
                // indicators are then refreshed and the tutorial is marked inactive.
                foreach (Button b in deactiveButton)
                {
                    b.interactable = true;
                }

                foreach (Button b in deactiveButton2)
                {
                    b.interactable = true;
                }

                foreach (Toggle toggle in deactiveToggle)
                {
                    toggle.interactable = true;
                }


                panelInteraction.UpdateDinoIndicator();
                panelInteraction.UpdateIndicator();
                panelInteraction.UpdateGoldenWeapon();
                IsActive = false;
                break;
        }
    }

    /// <summary>
    /// Waits two end-of-frame points, not one, before moving the backdrop and arrow back to their
    /// cached parent and starting the arrow's bounce from its settled spot.
    /// </summary>
    System.Collections.IEnumerator WaitOneFrame()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        TutorialBack.SetParent(TutorialItemParent);
        TutorialArrowRect.SetParent(TutorialItemParent);

        AnimationVerticalMove(TutorialArrow.transform);
    }

    /// <summary>
    /// The int values are what SetStep writes to the save; None (-1) is the value before the
    /// tutorial starts.
    /// </summary>
    public enum TutorialSteps
    {
        None = -1,
        Gift = 0,
        Inventory = 1,
        DinoInventory =2,
        Tame=3,
        Close=4,
        End=5,
    }
}
