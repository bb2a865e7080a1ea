/*
 * OpenUrl passes true to its callback, then starts a one-shot one-second timer. If the app has not
 * lost focus by the time the timer fires, the same callback gets false on the main thread. Losing
 * focus clears the waiting flag, which turns the pending timer into a no-op. Calls made while the
 * flag is set are ignored.
 */
using UnityEngine;
using System;
using System.Timers;

public class MyOpenURL
{
    private static MyOpenURL _instance;
    protected System.Timers.Timer aTimer;
    protected System.Action<bool> lastAction;
    /// <summary>
    /// Set by OpenUrl and cleared by focus loss or by the timer, so only one wait is pending at a
    /// time.
    /// </summary>
    protected bool isWaiting = false;

    public static MyOpenURL instance
    {
        get
        {
            if (_instance == null)
                _instance = new MyOpenURL();
            return _instance;
        }
    }

    public static void OnApplicationFocus(bool focusStatus)
    {
        // Only losing focus matters, and clearing the flag stops the timer from reporting false.
        if (!focusStatus)
            instance.isWaiting = false;
    }

    /// <summary>
    /// Elapsed runs off the main thread, so the false callback is queued through DoOnMainThread.
    /// </summary>
    protected void OnTimedEvent(System.Object sender, EventArgs e)
    {
        if (instance.isWaiting)
        {
            DoOnMainThread.AddAction(delegate { lastAction(false); });
            instance.isWaiting = false;
        }
    }

    public static void OpenUrl(System.Action<bool> action)
    {
        if (instance.isWaiting)
            return;

        instance.lastAction = action;
        instance.lastAction(true);

        instance.isWaiting = true;
        // Each call makes a new timer, and AutoReset false makes it fire once after 1000 ms.
        instance.aTimer = new System.Timers.Timer(1000);
        // Hook up the Elapsed event for the timer. 
        instance.aTimer.Elapsed -= instance.OnTimedEvent;
        instance.aTimer.Elapsed += instance.OnTimedEvent;
        instance.aTimer.AutoReset = false;
        instance.aTimer.Enabled = true;
    }

    public static void OpenUrlMoreApps()
    {
        // The empty callback means only the wait-and-ignore behaviour applies.
        OpenUrl((val) => { });
    }

    public static void OpenUrlReview()
    {
    }

    public static void OpenUrlHelp()
    {
    }
    public static void OpenUrlVKontakte()
    {
    }

    public static void OpenUrlFacebook()
    {
    }

    public static void OpenUrlYoutube()
    {
    }

}
