using System;

/// <summary>
/// The difficulty as kept in the cloud-slot payload (SaveLoad).
/// </summary>
[Serializable]
public class SaveGameDifficult
{
    public Difficult difficult;
}
