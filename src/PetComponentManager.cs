using System;

/// <summary>
/// The pet's helper components.
/// </summary>
[Serializable]
public class PetComponentManager
{
    public PlayerAutoTarget autoTarget;
}
