using UnityEngine;

/// <summary>
/// Sounds of the player, on the player's character.
/// </summary>
public class PlayerSound : MonoBehaviour
{
    private static PlayerSound instance;

    public MySound takeItem;

    /// <summary>
    /// Its clips go by PlayerPetType.
    /// </summary>
    public MySound switchPetType;

    private void Awake()
    {
        instance = this;
    }

    public static void TakeItem()
    {
        instance.takeItem.play(0f);
    }

    public static void SwitchPlayerPetType(PlayerPetType type)
    {
        MySound sound = instance.switchPetType;
        sound.audio.clip = sound.clips[(int)type];
        sound.play(0f);
    }
}
