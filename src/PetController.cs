using UnityEngine;

/// <summary>
/// Drives the called pet: movement (ground, water, air) and its attack target.
/// </summary>
public class PetController : MonoBehaviour
{
    public PetComponentManager componentManager = new PetComponentManager();

    public bool isBusy { get; set; }
    public bool isFly;
    public bool inWater;
    public bool onWater;
    // Attack range, squared.
    public float stoppingDistanceSqr;

    public Transform TargetObject { get; private set; }

    public void SetTarget(Transform target)
    {
        throw new System.NotImplementedException();
    }
}
