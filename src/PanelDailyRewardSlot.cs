/*
 * Fills one day's slot in a daily reward list with its day label, amount and currency icon, and
 * marks it as past or current.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelDailyRewardSlot : MonoBehaviour
{

    public Image itemIcon;
    public Text textCount;
    public Text textDayNumber;

    public GameObject Checkmark;
    public GameObject CurrentDay;

    public void Set(int day, int rewardDay, DailyRewardTemplate reward)
    {
        textDayNumber.text = Localization.GetText("#Day") + " " + (day + 1);

        // day is zero-based and rewardDay one-based: with rewardDay 3, days 0 and 1 get checkmarks
        // and day 2 is highlighted as current.
        Checkmark.SetActive(day < rewardDay - 1);
        CurrentDay.SetActive(day == rewardDay - 1);

        textCount.text = reward.amount.ToString();

        itemIcon.sprite = MyLoad.GetIcon(reward.currency);
    }

    public void SetCheckmark()
    {
        Checkmark.SetActive(true);
    }

}
