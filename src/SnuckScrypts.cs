/*
 * Queries and spends a balance held by a local service through HTTP GET requests. Both calls are
 * coroutines returned to the caller, so a MonoBehaviour must start them. Results go to the
 * optional callback, with -1 reporting failure. The class is a lazily created singleton that is
 * not a Unity component. Its app-presence and launch checks return false in every case.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SnuckScrypts
{

    /// <summary>
    /// Reply shape parsed by JsonUtility, which fills fields by matching JSON keys to these names.
    /// </summary>
    [System.Serializable]
    public class SnuckData
    {
        public string error;
        public string key;
        public float balance;
        public float consume;
    }

    private const string REWARD_MINNER_PACKAGE_ID = "com.unicorn.rewardminer";
    private const string REWARD_MINNER_ACTIVITY_ID = "com.unicorn.rewardminer.MainActivity";
    private const string ACTION_READ_REWARD = "com.unicorn.rewardminer.READ_REWARD";

    /// <summary>
    /// Last parsed reply; each request overwrites it.
    /// </summary>
    private SnuckData MySnuckData;

    private static SnuckScrypts _instance;
    /// <summary>
    /// Creates the single instance on first access.
    /// </summary>
    public static SnuckScrypts instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SnuckScrypts();
            }

            return _instance;
        }
    }

    public bool IsAppInstalled()
    {
        return false;
    }

    public bool LaunchSnuck()
    {
        return false;
    }

    public bool LaunchSnuckMinimized()
    {
        return false;
    }


    /// <summary>
    /// On a network error the request is disposed, a minimized launch is attempted and the callback
    /// receives -1. Otherwise the JSON body is parsed and its balance is passed on.
    /// </summary>
    public IEnumerator CheckSnuckBalance(string guid, string bonus_id, string package_id, System.Action<float> callback = null)
    {
        string wwwrequest = "http://localhost:4526/api/balance?bonus_id=" + bonus_id + "&package_id=" + package_id + "&guid=" + guid;
        UnityWebRequest www = UnityWebRequest.Get(wwwrequest);
        yield return www.Send();

        if (www.isNetworkError)
        {
            www.Dispose();
            LaunchSnuckMinimized();
            callback?.Invoke(-1);
            yield break;
        }

        Debug.Log(www.downloadHandler.text);
        MySnuckData = JsonUtility.FromJson<SnuckData>(www.downloadHandler.text);
        www.Dispose();

        callback?.Invoke(MySnuckData.balance);
        yield break;
    }

    public IEnumerator ConsumeSnuckBalance(string guid, string bonus_id, string package_id, float amount, System.Action<float> callback = null)
    {
        // The amount is formatted with the invariant culture so 2.5 is sent as "2.5" whatever the
        // device locale.
        string wwwrequest = "http://localhost:4526/api/consume?bonus_id=" + bonus_id + "&package_id=" + package_id + "&guid=" + guid + "&amount=" + amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
        UnityWebRequest www = UnityWebRequest.Get(wwwrequest);
        yield return www.Send();

        if (www.isNetworkError)
        {
            www.Dispose();
            LaunchSnuckMinimized();
            callback?.Invoke(-1);
            yield break;
        }

        MySnuckData = JsonUtility.FromJson<SnuckData>(www.downloadHandler.text);
        www.Dispose();
        // A non-empty error yields -1. A non-empty key triggers a second validation request. A
        // reply with neither ends the coroutine without calling back.
        if (!string.IsNullOrEmpty(MySnuckData.error))
        {
            Debug.Log(MySnuckData.error);
            callback?.Invoke(-1);
        }
        else if (!string.IsNullOrEmpty(MySnuckData.key))
        {
            Debug.Log("Consume  " + MySnuckData.consume);
            wwwrequest = "https://central.getsnuck.com:6969/?type=request&cmd=consume_validate&key=" + MySnuckData.key;
            www = UnityWebRequest.Get(wwwrequest);
            yield return www.Send();

            float consume = 0;
            // The validation reply body is read as a float; if it does not parse, consume stays 0
            // and 0 is reported.
            float.TryParse(www.downloadHandler.text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out consume);
            www.Dispose();
            callback?.Invoke(consume);
        }
        yield break;
    }
}
