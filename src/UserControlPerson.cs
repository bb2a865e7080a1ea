using UnityEngine;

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
