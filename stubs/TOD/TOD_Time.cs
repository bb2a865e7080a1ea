// Stand-in for the TOD sky asset (not here): TOD_Time, which moves the sky's clock on engine time
// while enabled (a whole day in DayLengthInMinutes of game time).
using UnityEngine;

public class TOD_Time : MonoBehaviour
{
    public float DayLengthInMinutes = 30;
    public bool ProgressDate = true;
    public bool ProgressTime = true;

    private TOD_Sky _sky;

    /// <summary>Adds game hours to the sky's cycle, rolling over into the next days.</summary>
    public void AddHours(float hours)
    {
        if (_sky == null) _sky = GetComponent<TOD_Sky>();
        var sky = _sky != null ? _sky : TOD_Sky.Instance;
        if (sky == null) return;
        var cycle = sky.Cycle;
        float h = cycle.Hour + hours;
        if (h >= 24f || h < 0f)
        {
            int days = (int)System.Math.Floor(h / 24f);
            h -= days * 24f;
            if (ProgressDate)
            {
                var date = cycle.DateTime.Date.AddDays(days);
                cycle.Year = date.Year;
                cycle.Month = date.Month;
                cycle.Day = date.Day;
            }
        }
        cycle.Hour = h;
    }

    private void Update()
    {
        if (!ProgressTime || DayLengthInMinutes <= 0f) return;
        AddHours(Time.deltaTime * 24f / (DayLengthInMinutes * 60f));
    }
}
