/*
 * Date helpers built on TimeManager's server clock: start and end of the current day and month,
 * timestamps, and the weekday mapped to QuestDay.
 */
using System;

public static class TimeUtil
{
    /// <summary>
    /// Millisecond spans: 60,000 per minute, 3,600,000 per hour and 86,400,000 per day.
    /// </summary>
    public const long MilisecondInMinute = 60 * 1000L;
    public const long MilisecondInHour = 60 * 60 * 1000L;
    public const long MilisecondInDay = 24 * 60 * 60 * 1000L;

    public static DateTime CurrentServerTime()
    {
        return TimeManager.GetServerTime();
    }

    public static DateTime CurrentServerBeginDayTime()
    {
        DateTime time = CurrentServerTime();
        // Drops the time of day, giving midnight with DateTimeKind.Unspecified.
        return new DateTime(time.Year, time.Month, time.Day);
    }
    public static DateTime CurrentServerEndDayTime()
    {
        DateTime time = CurrentServerTime();
        // The end is 23:59:59 with zero milliseconds, so times inside that final second compare
        // later than it.
        return new DateTime(time.Year, time.Month, time.Day, 23, 59, 59);
    }

    public static DateTime CurrentServerEndMonthTime()
    {
        DateTime time = CurrentServerTime();
        // DaysInMonth handles month lengths and leap years, so February of a leap year ends on the
        // 29th.
        int dayOfMonth = DateTime.DaysInMonth(time.Year, time.Month);
        return new DateTime(time.Year, time.Month, dayOfMonth, 23, 59, 59);
    }

    public static long ServerTimeToTimeStamp(DateTime serverTime)
    {
        return TimeManager.ServerTimeToTimeStamp(serverTime);
    }
    public static long CurrentTimeStamp()
    {
        return TimeManager.CurrentTimeStamp();
    }

    public static QuestDay CurrentServerDayOfWeek()
    {
        DateTime time = CurrentServerTime();
        return Service<QuestService>.Instance.DayOfWeekToQuestDay(time.DayOfWeek);
    }
}
