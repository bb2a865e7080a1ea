/*
 * Gives global access to a set of click sounds; each method plays one of them, and PlayClickAll
 * picks randomly from the clickAll sound.
 */
using UnityEngine;

public class ClickSound : MonoBehaviour {

    private static ClickSound _instance;

    /// <summary>
    /// Finds the first ClickSound in the scene on first use and caches it; it stays null when none
    /// exists and searches again after the cached one is destroyed, because Unity's == null is true
    /// for destroyed objects.
    /// </summary>
    public static ClickSound instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType <ClickSound> ();
            }
            return _instance;
        }
    }

    public MySound click1;
    public MySound click2;
    public MySound click3;
    public MySound click4;
    public MySound click5;
    public MySound clickAll;

    public void PlayClick1() {
        click1.play (0f);
    }

    public void PlayClick2() {
        click2.play (0f);
    }

    public void PlayClick3() {
        click3.play (0f);
    }

    public void PlayClick4() {
        click4.play (0f);
    }

    public void PlayClick5() {
        click5.play (0f);
    }

    public void PlayClickAll() {
        clickAll.playRandom (0f);
    }
}
