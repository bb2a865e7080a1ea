/*
 * At startup, loads the demo scene when a nonzero consent value was saved; otherwise, including a
 * first run, it loads the consent scene.
 */
using UnityEngine;

public class loading : MonoBehaviour
{
    void Start()
    {
        bool consent = PlayerPrefs.GetInt("result_gdpr", 0) != 0;

        Debug.Log("Appodeal loading...");
        if (consent)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("AppodealDemo");
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("GDPR");
        }
    }
}
