/*
 * Step in the loading scene: Start shows the loading overlay and begins loading, asynchronously,
 * the scene named in the static NextScene, which defaults to Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
                
public class SceneLoader : MonoBehaviour
{
    public static string NextScene = "Menu";

    CompositeDisposable _disposable = new CompositeDisposable();

    void Start()
    {
        SceneLoading.instance.sceneLoading.SetActive(true);
        SceneManager.LoadSceneAsync(NextScene);
    }
}
