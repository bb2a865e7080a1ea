using UnityEngine;

/// <summary>
/// The island's handler of the called pet: the pet's live object and its controller.
/// </summary>
public class TameManager : MonoBehaviour
{
    /// <summary>
    /// The pet's object in the world; null while no pet is out.
    /// </summary>
    public GameObject Pet { get; private set; }

    public PetController petController { get; private set; }

    /// <summary>
    /// Takes the pet's object out of the world.
    /// </summary>
    public void PetRemove()
    {
        if (Pet != null)
        {
            Destroy(Pet);
        }
        Pet = null;
        petController = null;
    }

    /// <summary>
    /// Orders the pet to attack its target.
    /// </summary>
    public void AttackButtonClick()
    {
        throw new System.NotImplementedException();
    }
}
