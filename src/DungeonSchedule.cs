/*
 * A weekly dungeon time slot: a day, "hour:minute" start and end strings, and an optional limit.
 * StartHour and StartMinute parse StartTime lazily, IsValidNow checks the slot against server
 * time, and CompareTo orders slots by day then start time.
 */
using System;

public class DungeonSchedule : BaseModel, IComparable<DungeonSchedule>
{
    public string ScheduleId { get; private set; }

    public DayOfWeek Day { get; private set; }

    public string StartTime { get; private set; }

    public string EndTime { get; private set; }

    public bool Limit { get; private set; }

    public int LimitNumber { get; private set; }

    /// <summary>
    /// -1 marks "not parsed yet"; parsing runs once, e.g. "07:45" gives 7.
    /// </summary>
    int _startHour = -1;
    public int StartHour
    {
        get
        {
            if (_startHour == -1)
            {
                _startHour = int.Parse(StartTime.Split(':')[0]);
            }
            return _startHour;
        }
    }

    int _startMinute = -1;
    public int StartMinute
    {
        get
        {
            if (_startMinute == -1)
            {
                _startMinute = int.Parse(StartTime.Split(':')[1]);
            }
            return _startMinute;
        }
    }

    /// <summary>
    /// True only on the matching weekday, with the server's milliseconds since midnight passed to
    /// TimeHelper with the start and end strings.
    /// </summary>
    public bool IsValidNow()
    {
        var day = TimeManager.GetServerTime().DayOfWeek;
        long timeInDay = (long)TimeManager.GetServerTime().TimeOfDay.TotalMilliseconds;
        return this.Day == day && TimeHelper.InTimeInDay(timeInDay, StartTime, EndTime);
    }

    /// <summary>
    /// Orders by DayOfWeek (Sunday first), then ordinal start string; zero-padded times sort
    /// chronologically, e.g. "09:30" before "10:00".
    /// </summary>
    public int CompareTo(DungeonSchedule other)
    {
        int compareResult = this.Day.CompareTo(other.Day);

        if (compareResult == 0)
        {
            compareResult = string.Compare(this.StartTime, other.StartTime, StringComparison.Ordinal);
        }

        return compareResult;
    }
}
