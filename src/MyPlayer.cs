using UnityEngine;

/// <summary>
/// The player's live state: items, pets, stats, bed and the save/load of all of it.
/// </summary>
public class MyPlayer : MonoBehaviour {
    public static MyPlayer instance;

    // The UI boot chain (SceneLoadManager.Start) runs only while this is true; each load of the
    // island brings a fresh player, so it starts in the menu.
    public bool inMenu = true;

    private void Awake () {
        instance = this;
    }
}
