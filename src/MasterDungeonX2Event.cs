using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Dungeon X2 Event
/// </summary>
public class MasterDungeonX2Event : MasterModel
{
    /// <summary>
    /// A double event bounded by FromDate and ToDate, with weekly day and time windows in
    /// Schedules.
    /// </summary>
    public MasterDungeonX2Event() { }

    public string Name { get; set; }

    public string Descrition { get; set; }

    /// <summary>
    /// Client does not use master's start_datetime and stop_remote_Datetime, use from_date and to_date
    /// </summary>
    public long FromDate { get; set; }

    public long ToDate { get; set; }

    /// <summary>
    /// Dungeon schedule
    /// </summary>
    public List<DungeonSchedule> Schedules { get; set; }

    /// <summary>
    /// banner
    /// </summary>
    public long Banner { get; set; }

    /// <summary>
    /// Dungeon schedule now
    /// </summary>
    /// <returns></returns>
    public DungeonSchedule ValidScheduleNow()
    {
        // The weekday comes from the current timestamp, while the time of day comes from
        // GetDateTime; both must use the same clock and time zone or windows near midnight go
        // wrong.
        DayOfWeek dayOfWeek = TimeHelper.GetDateTimeWithTimeStamp(TimeHelper.CurrentTimeStamp()).DayOfWeek;
        long timeInDay = (long)TimeHelper.GetDateTime().TimeOfDay.TotalMilliseconds;

        // Returns the first schedule for today whose window holds the current time, or null if
        // none does.
        return Schedules.FirstOrDefault
        (
            x => x.Day == dayOfWeek && TimeHelper.InTimeInDay(timeInDay, x.StartTime, x.EndTime)
        );
    }

    /// <summary>
    /// Is valid schedule
    /// </summary>
    /// <returns></returns>
    public bool IsValidNow()
    {
        // Checks only the date range, not the daily schedule.
        return TimeHelper.CheckNowIsInTime(FromDate, ToDate);
    }
}
