using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Drives the called pet: movement (ground, water, air) and its attack target.
/// </summary>
public class PetController : MonoBehaviour
{
    /// <summary>
    /// Climb and dive speed of a flying pet, in metres a second.
    /// </summary>
    private const float FLY_SPEED = 5f;

    public PetComponentManager componentManager = new PetComponentManager();

    public bool isBusy { get; set; }
    public bool isFly;
    public bool inWater;
    public bool onWater;
    // Attack range, squared.
    public float stoppingDistanceSqr;

    public Transform TargetObject { get; private set; }

    // The height the pet stands at on the ground.
    private float groundY;

    private void Start()
    {
        groundY = transform.position.y;
    }

    public void SetTarget(Transform target)
    {
        TargetObject = target;
    }

    /// <summary>
    /// While ridden: a flyer climbs and dives with the fly axis (not below the ground) and the
    /// rider sits on the pet.
    /// </summary>
    private void Update()
    {
        PlayerPet pet = MyPlayer.instance.pet;
        if (!pet.isRiding)
        {
            return;
        }
        if (pet.template.tame.can_fly)
        {
            Vector3 position = transform.position;
            position.y = Mathf.Max(groundY, position.y + CrossPlatformInputManager.GetAxis(PanelInteractionRide.FLYING_AXIS_NAME) * FLY_SPEED * Time.deltaTime);
            transform.position = position;
            isFly = position.y > groundY;
        }
        UserControlPerson.instance.position = transform.position + Vector3.up;
    }
}
