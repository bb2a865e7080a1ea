using UnityEngine;

/// <summary>
/// A wild animal's behaviour. Its indicator panel (a child) shows its mode, state and HP by the
/// player's distance.
/// </summary>
public class AnimalController : MonoBehaviour
{
    public enum AnimalState
    {
        IDLE,
        EAT,
        SLEEP,
        DIE,
        WALK,
        WALKING,
        FIND_TARGET,
        ATTACK_TARGET
    }

    private const float WAIT_TIME = 0.2f;

    public AnimalState state;
    public NPCAIEnum mode;

    private AnimalObject animalObject;
    private PanelAnimalIndicators indicators;
    private NPCTemplate template;

    private void Awake()
    {
        animalObject = GetComponent<AnimalObject>();
        indicators = GetComponentInChildren<PanelAnimalIndicators>(true);
        template = ParseObjects.instance.npcs.GetTemplateById(animalObject.typeId);
    }

    /// <summary>
    /// An animal the player has not fought yet is entered at full HP.
    /// </summary>
    private void Start()
    {
        if (MyPlayer.instance.animals.GetAnimal(animalObject.uniqueId, animalObject.typeId) == null)
        {
            MyPlayer.instance.animals.animals.Add(new AnimalHealth { uniqueId = animalObject.uniqueId, typeId = animalObject.typeId, hp = template.stats.max_hp });
        }
    }

    private void OnEnable()
    {
        InvokeRepeating("UpdateIndicators", WAIT_TIME, WAIT_TIME);
    }

    private void OnDisable()
    {
        CancelInvoke("UpdateIndicators");
    }

    void UpdateIndicators()
    {
        float distance = Vector3.Distance(transform.position, SceneIsland.instance.player.position);
        indicators.SetIndicatorState(distance, state, mode, animalObject, (int)template.stats.max_hp);
    }
}
