using UnityEngine;

/// <summary>
/// Sounds of the player: each is a MySound on a child of the character, named after it.
/// </summary>
public static class PlayerSound
{
    public static void TakeItem()
    {
        Sound("TakeItem").play(0);
    }

    public static void SwitchPlayerPetType(PlayerPetType type)
    {
        throw new System.NotImplementedException();
    }

    private static MySound Sound(string name)
    {
        return UserControlPerson.instance.transform.Find(name).GetComponent<MySound>();
    }
}
