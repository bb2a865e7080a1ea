using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The player character's controller (on the prefab prefab/Player/PersonCharacter): where the
/// player stands, the camera mode, running and riding.
/// </summary>
public class UserControlPerson : MonoBehaviour
{
    public static UserControlPerson instance;

    public ThirdPersonCharacter m_Character;

    /// <summary>
    /// First-person camera (build mode); false: third person.
    /// </summary>
    public bool isFirst;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Called by the island right after it spawns the player: the island's player transform is
    /// this one.
    /// </summary>
    public void Init(SceneIsland island)
    {
        instance = this;
        if (m_Character == null)
        {
            m_Character = GetComponent<ThirdPersonCharacter>();
        }
        if (m_Character == null)
        {
            m_Character = gameObject.AddComponent<ThirdPersonCharacter>();
        }
        island.player = transform;
        island.thirdPersonCharacter = m_Character;
    }

    public Vector3 position
    {
        get { return transform.position; }
        set { transform.position = value; }
    }

    public Quaternion rotation
    {
        get { return transform.rotation; }
        set { transform.rotation = value; }
    }

    public void SetPosition(Vector3 newPosition, Quaternion newRotation)
    {
        position = newPosition;
        rotation = newRotation;
    }

    /// <summary>
    /// Switches between the first-person camera (true) and the third-person one (false).
    /// </summary>
    public void SetCamera(bool first)
    {
        isFirst = first;
    }

    /// <summary>
    /// Running (true) or walking.
    /// </summary>
    public bool isRun;

    // Walking and running pace at full stick, in metres a second.
    private const float WALK_SPEED = 2f;
    private const float RUN_SPEED = 5f;

    /// <summary>
    /// The stick's axes move the character on the ground relative to the camera's heading and
    /// turn it the way it goes; while riding, the pet moves so and PetController keeps the rider on it.
    /// </summary>
    private void Update()
    {
        Transform cam = Camera.main.transform;
        Vector3 move = CrossPlatformInputManager.GetAxis("Vertical") * Vector3.Scale(cam.forward, new Vector3(1, 0, 1)).normalized
            + CrossPlatformInputManager.GetAxis("Horizontal") * cam.right;
        if (move == Vector3.zero)
            return;
        if (move.magnitude > 1f)
            move.Normalize();
        Transform body = MyPlayer.instance.pet.isRiding ? SceneIsland.instance.tameManager.Pet.transform : transform;
        body.position += move * (isRun ? RUN_SPEED : WALK_SPEED) * Time.deltaTime;
        body.rotation = rotation = Quaternion.LookRotation(move);
    }

    /// <summary>
    /// Walk/run toggle; the speed button shows the new pace.
    /// </summary>
    public void RunClick()
    {
        isRun = !isRun;
        Events.instance.Raise(new EventUpdateSpeedBtn());
    }

    /// <summary>
    /// Mounts the pet: the player sits on it and the pet takes the controls (PetController
    /// carries the rider).
    /// </summary>
    public void SetRide(GameObject pet)
    {
        MyPlayer.instance.pet.isRiding = true;
        position = pet.transform.position + Vector3.up;
    }

    /// <summary>
    /// Gets off: the player stands beside the pet.
    /// </summary>
    public void SetUnRide(GameObject pet)
    {
        MyPlayer.instance.pet.isRiding = false;
        position = pet.transform.position + pet.transform.rotation * Vector3.right * -2f;
    }
}
