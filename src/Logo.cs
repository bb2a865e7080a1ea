/*
 * Initializes MApplication and the GDPR canvas, waits SHOW_DELAY seconds, then shows the GDPR
 * canvas; only its callback initializes MyAppodeal and loads NextScene.
 */
using UnityEngine;

public class Logo : MonoBehaviour 
{
    private const float SHOW_DELAY = 3;

    public string NextScene = "SceneLoader";
    public GameObject logoAndorid;
    private static System.Action lo;

    void Start () 
    {
        MApplication.instance.Init();
		GFM.GDPR.GDPRCanvas.instance.Init();
        Invoke("LoadScene", SHOW_DELAY);
    }

    void LoadScene () 
    {
		GFM.GDPR.GDPRCanvas.instance.Show(false, ()=> {
			MyAppodeal.instance.Init();
        	UnityEngine.SceneManagement.SceneManager.LoadScene(NextScene);
		});
    }
}
