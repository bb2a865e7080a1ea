/*
 * Shows icons over an animal, with more detail the closer it is: nothing when far, then its mode
 * icon, then mode and state, then mode, state and an HP bar. SetIndicatorState is the per-call
 * entry point. It picks the tier from the distance, updates both sprites, and scales and raises
 * the panel with distance. In the HP tier it also refreshes the bar. Only when the tier changes
 * does ActivateIndicators toggle the child objects and run DOTween size tweens. UpdateHp drops new
 * values while a fill tween is running, and a negative value marks the animal dead, so later calls
 * just hide the panel. Component references are cached again on Awake and on every OnEnable.
 */
using DG.Tweening;
using Tooltips;
using UnityEngine;
using UnityEngine.UI;


public class PanelAnimalIndicators : MonoBehaviour
{
    #region Variables
    public Image ModeImage;

    public Image StateImage;
    public Image HpImage;

    [Header("States Icons")] public Sprite IconStateRunAway;

    public Sprite IconStateAttack;
    public Sprite IconStateRoam;

    [Header("Modes Icons")] public Sprite IconModeAgressive;

    public Sprite IconModeGuard;
    public Sprite IconModeIndifferent;
    public Sprite IconModeShy;
    public Sprite IconModeRunAway;

    /// <summary>
    /// GetIndicatorState never returns Default, so the first SetIndicatorState call always differs
    /// from this and runs ActivateIndicators.
    /// </summary>
    private AnimalIndicatorState _indicatorState = AnimalIndicatorState.Default;

    private LayoutElement _modeLayoutElement;
    private LayoutElement _stateLayoutElement;
    private LayoutElement _hpLayoutElement;

    private RectTransform _modeRectTransform;
    private RectTransform _stateRectTransform;
    private RectTransform _hpRectTransform;

    /// <summary>
    /// Tier thresholds are checked from nearest outward in GetIndicatorState; _modeDistance is also
    /// the divisor of the scale and height interpolation.
    /// </summary>
    private float _modeDistance = 35f;
    private float _stateDistance = 20f;
    private float _hptateDistance = 7f;

    /// <summary>
    /// Local Y offset reached when the interpolation factor hits 1.
    /// </summary>
    private float _maxYPosition = 2f;

    /// <summary>
    /// Scale goes from _minScale for near animals to _maxScale for far ones, which offsets
    /// perspective shrinking.
    /// </summary>
    private float _maxScale = 2f;
    private float _minScale = 0.5f;

    /// <summary>
    /// True while an HP fill tween runs; values arriving meanwhile are dropped, not queued.
    /// </summary>
    private bool _hpUpdateing = false;
    /// <summary>
    /// Set only in the fill tween's completion and never cleared, not even by OnEnable.
    /// </summary>
    private bool _isDead = false;
    #endregion

    private void Awake()
    {
        Initialize();
    }

    private void OnEnable()
    {
        Initialize();
    }

    /// <summary>
    /// The HP layout and rect components come from HpImage's parent, because that container is what
    /// gets resized and toggled as the bar.
    /// </summary>
    private void Initialize()
    {
        _modeLayoutElement = ModeImage.GetComponent<LayoutElement>();
        _stateLayoutElement = StateImage.GetComponent<LayoutElement>();
        _hpLayoutElement = HpImage.transform.parent.GetComponent<LayoutElement>();

        _modeRectTransform = ModeImage.GetComponent<RectTransform>();
        _stateRectTransform = StateImage.GetComponent<RectTransform>();
        _hpRectTransform = HpImage.transform.parent.GetComponent<RectTransform>();
    }

    public void SetIndicatorState(float distance, AnimalController.AnimalState state, NPCAIEnum mode,
        AnimalObject animal, int maxHp)
    {
        // Once dead, every call only deactivates the panel and skips all other work.
        if (_isDead)
        {
            gameObject.SetActive(false);
            return;
        }
        var newState = GetIndicatorState(distance);
        SetModeIndicator(mode);
        SetStateIndicator(state, mode);
        // Example: distance 3 gives t 0 (scale 0.5, y 0). Distance 20 gives t 17/35 ≈ 0.49 (scale
        // ≈ 1.23, y ≈ 0.97). Vector3.Lerp and Mathf.Lerp clamp t, so distances under 3 or over 38
        // stay at the ends.
        var t = (distance - 3f) / _modeDistance;

        transform.localScale = Vector3.Lerp(Vector3.one * _minScale, Vector3.one * _maxScale, t);
        var yPos = Mathf.Lerp(0f, _maxYPosition, t);
        transform.localPosition = new Vector3(0f, yPos, 0f);

        if (newState == AnimalIndicatorState.Hp)
        {
            // Looks the animal up in the player's animals by unique id and type id. For example,
            // hp 30 with maxHp 120 fills the bar to 0.25, and a missing animal shows an empty bar.
            var health = MyPlayer.instance.animals.GetAnimal(animal.uniqueId, animal.typeId);
            if (health != null) UpdateHp(health.hp / (float)maxHp);
            else UpdateHp(0f);
        }

        // Activation runs only on a tier change, so repeated calls inside one tier don't restart
        // the 0.5 s size tweens.
        if (_indicatorState == newState)
            return;

        _indicatorState = newState;
        ActivateIndicators();
    }

    private void ActivateIndicators()
    {
        // Each shown element tweens its sizeDelta over 0.5 s toward its LayoutElement preferred
        // size, and hidden ones shrink to zero.
        switch (_indicatorState)
        {
            case AnimalIndicatorState.Mode:
                ModeImage.gameObject.SetActive(true);

                _stateRectTransform.DOSizeDelta(new Vector2(0f, 0f), 0.5f).Play();
                _hpRectTransform.DOSizeDelta(new Vector2(0f, 0f), 0.5f).Play();

                // The HP container is deactivated right after its shrink tween starts, so it
                // vanishes at once. StateImage stays active but at zero size.
                _hpRectTransform.gameObject.SetActive(false);

                _modeRectTransform.DOSizeDelta(
                    new Vector2(_modeLayoutElement.preferredHeight, _modeLayoutElement.preferredHeight), 0.5f).Play();

                gameObject.SetActive(true);
                break;
            case AnimalIndicatorState.State:
                HpImage.transform.parent.gameObject.SetActive(false);
                ModeImage.gameObject.SetActive(true);
                StateImage.gameObject.SetActive(true);

                _modeRectTransform.DOSizeDelta(
                    new Vector2(_modeLayoutElement.preferredHeight, _modeLayoutElement.preferredHeight), 0.5f).Play();
                _stateRectTransform.DOSizeDelta(
                    new Vector2(_stateLayoutElement.preferredWidth, _stateLayoutElement.preferredWidth), 0.5f).Play();

                gameObject.SetActive(true);
                break;
            case AnimalIndicatorState.Hp:
                HpImage.transform.parent.gameObject.SetActive(true);
                ModeImage.gameObject.SetActive(true);
                StateImage.gameObject.SetActive(true);

                _hpRectTransform.DOSizeDelta(new Vector2(_hpLayoutElement.preferredWidth, _hpLayoutElement.preferredHeight), 0.5f).Play();
                _modeRectTransform.DOSizeDelta(
                    new Vector2(_modeLayoutElement.preferredWidth, _modeLayoutElement.preferredWidth), 0.5f).Play();
                _stateRectTransform.DOSizeDelta(
                    new Vector2(_stateLayoutElement.preferredHeight, _stateLayoutElement.preferredHeight), 0.5f).Play();

                gameObject.SetActive(true);
                break;
            // Children are deactivated as well, so the next tier turns on only the parts it needs.
            case AnimalIndicatorState.None:
                gameObject.SetActive(false);

                HpImage.transform.parent.gameObject.SetActive(false);
                ModeImage.gameObject.SetActive(false);
                StateImage.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Example: distance 10 fails the under-7 test and passes the under-20 test, giving State.
    /// Exactly 35 gives None.
    /// </summary>
    private AnimalIndicatorState GetIndicatorState(float distance)
    {
        if (distance < _hptateDistance)
            return AnimalIndicatorState.Hp;
        if (distance < _stateDistance)
            return AnimalIndicatorState.State;
        if (distance < _modeDistance)
            return AnimalIndicatorState.Mode;

        return AnimalIndicatorState.None;
    }

    /// <summary>
    /// Tweens the Image fill amount to hp over 0.2 s with OutExpo. A negative target leaves the
    /// busy flag set and marks the animal dead once the tween completes.
    /// </summary>
    private void UpdateHp(float hp)
    {
        if (!_hpUpdateing)
        {
            _hpUpdateing = true;
            HpImage.DOFillAmount(hp, .2f).SetEase(Ease.OutExpo).Play().OnComplete(() =>
            {
                if (hp < 0f)
                    _isDead = true;
                else
                    _hpUpdateing = false;
            });
        }
    }

    /// <summary>
    /// Takes the AI behaviour and sets the mode icon; values not listed leave the last sprite in
    /// place.
    /// </summary>
    private void SetModeIndicator(NPCAIEnum mode)
    {
        switch (mode)
        {
            case NPCAIEnum.AGGRESSIVE:
                ModeImage.sprite = IconModeAgressive;
                break;
            case NPCAIEnum.INDIFFERENT:
                ModeImage.sprite = IconModeIndifferent;
                break;
            case NPCAIEnum.SHY:
                ModeImage.sprite = IconModeShy;
                break;
            case NPCAIEnum.GUARD:
                ModeImage.sprite = IconModeGuard;
                break;
            case NPCAIEnum.RUNAWAY:
                ModeImage.sprite = IconModeRunAway;
                break;
        }
    }

    /// <summary>
    /// WALK shows the run-away icon only when the mode is RUNAWAY. States not listed here keep the
    /// previous sprite.
    /// </summary>
    private void SetStateIndicator(AnimalController.AnimalState state, NPCAIEnum mode)
    {
        switch (state)
        {
            case AnimalController.AnimalState.IDLE:
            case AnimalController.AnimalState.EAT:
            case AnimalController.AnimalState.SLEEP:
            case AnimalController.AnimalState.DIE:
                StateImage.sprite = IconStateRoam;
                break;
            case AnimalController.AnimalState.WALK:
                if (mode == NPCAIEnum.RUNAWAY)
                    StateImage.sprite = IconStateRunAway;
                else
                    StateImage.sprite = IconStateRoam;
                break;
            case AnimalController.AnimalState.WALKING:
                StateImage.sprite = IconStateRoam;
                break;
            case AnimalController.AnimalState.FIND_TARGET:
            case AnimalController.AnimalState.ATTACK_TARGET:
                StateImage.sprite = IconStateAttack;
                break;
        }
    }
}
