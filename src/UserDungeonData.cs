/*
 * Per-user dungeon totals plus a time window for an X2 event, which SetupSchedule places on the
 * current server day using a schedule's start and end time strings.
 */
using System;

[FirstLetterLowercase]
public class UserDungeonData : UserModel {
    public UserDungeonData() {
    }

    public long StartTimeX2Event { get; set; }

    public long EndTimeX2Event { get; set; }

    public int CommonPoint { get; set; }

    public int TotalRainbowPoint { get; set; }

    public bool IsInX2EventNow() {
        return TimeHelper.CheckNowIsInTime(this.StartTimeX2Event, this.EndTimeX2Event);
    }

    public void SetupSchedule(DungeonSchedule schedule) {
        DateTime startServerDate = TimeUtil.CurrentServerBeginDayTime();
        long startDayTime = TimeUtil.ServerTimeToTimeStamp(startServerDate);
        // Both ends are today's server day-start timestamp plus the time-of-day offset parsed from
        // the schedule.
        this.StartTimeX2Event = startDayTime + TimeHelper.GetTimeInDayByString(schedule.StartTime);
        this.EndTimeX2Event = startDayTime + TimeHelper.GetTimeInDayByString(schedule.EndTime);
    }
}
