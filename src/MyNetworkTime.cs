using System;
using UnityEngine;

/// <summary>
/// Game clock for timers. The time server is out of reach, so it answers the UTC time taken at
/// start plus the engine's elapsed unscaled time.
/// </summary>
public class MyNetworkTime
{
    private static MyNetworkTime _instance;

    public static MyNetworkTime Instance
    {
        get
        {
            if (_instance == null)
                _instance = new MyNetworkTime();
            return _instance;
        }
    }

    private readonly DateTime _origin;

    private MyNetworkTime()
    {
        _origin = DateTime.UtcNow - TimeSpan.FromSeconds(Time.unscaledTime);
    }

    public DateTime GetTimeUTC()
    {
        return _origin + TimeSpan.FromSeconds(Time.unscaledTime);
    }
}
