using UnityEngine;

/// <summary>
/// Sits beside SaveManager and keeps the play clock: after a load, every second played outside the
/// menu adds one second to the player's statistic time, which the slot list shows and resource
/// respawn times are counted in.
/// </summary>
public class AutoSave : MonoBehaviour
{
    public void Load()
    {
        CancelInvoke("Tick");
        InvokeRepeating("Tick", 1f, 1f);
    }

    private void Tick()
    {
        if (MyPlayer.instance != null && !MyPlayer.instance.inMenu)
            MyPlayer.instance.statistic.AddTime(1);
    }
}
