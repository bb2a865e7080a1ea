using UnityEngine;

/// <summary>
/// Daily reward window of the UI_Other scene (SceneOther.dailyRewardManager). Nothing calls into
/// it yet.
/// </summary>
public class DailyRewardManager : MonoBehaviour
{
}
