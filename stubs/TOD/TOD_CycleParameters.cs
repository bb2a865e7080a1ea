// Stand-in for the TOD sky asset (not here): TOD_CycleParameters, the sky's date and time of day.
using System;

[Serializable]
public class TOD_CycleParameters
{
    /// <summary>Time of day, 0 (midnight) to 24.</summary>
    public float Hour = 12;
    public int Day = 15;
    public int Month = 6;
    public int Year = 2000;

    /// <summary>Hour/Day/Month/Year as a DateTime (setting it writes them).</summary>
    public DateTime DateTime
    {
        get
        {
            var d = new DateTime(Math.Max(1, Math.Min(9999, Year)), Math.Max(1, Math.Min(12, Month)), 1);
            d = d.AddDays(Math.Max(0, Math.Min(DateTime.DaysInMonth(d.Year, d.Month), Day) - 1));
            return d.AddHours(Math.Max(0f, Math.Min(Hour, 23.99999f)));
        }
        set
        {
            Year = value.Year;
            Month = value.Month;
            Day = value.Day;
            Hour = (float)value.TimeOfDay.TotalHours;
        }
    }

    public long Ticks
    {
        get { return DateTime.Ticks; }
        set { DateTime = new DateTime(value); }
    }
}
