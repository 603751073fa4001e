/*
 * Provides the game's date and time helpers: a wrapper over Unity's global time scale,
 * Unix-millisecond timestamp conversions, duration and clock-time display strings (several with
 * Japanese unit labels), and checks for day, month and time-window boundaries. Every check against
 * "now" reads TimeManager's server clock or server timestamp rather than the device clock. The
 * conversions from timestamp to DateTime instead shift the result into the device's local time
 * zone.
 */
using System;
using UnityEngine;

public static class TimeHelper
{
	// https://docs.microsoft.com/en-us/dotnet/standard/datetime/how-to-parse-datetime-strings
	public const string patternTimeServer = "yyyy/MM/dd HH:mm:ss";

	/// <summary>
	/// Reads and writes Unity's global Time.timeScale, so setting it changes scaled time for the
	/// whole game, not just for callers of this class.
	/// </summary>
	public static float TimeScale {
		get {
			return UnityEngine.Time.timeScale;
		}
		set {
			UnityEngine.Time.timeScale = value;
		}
	}

	public static System.DateTime GetDateTime()
	{
		return TimeManager.GetServerTime();
	}

	public static DateTime BeginOfToday()
	{
		DateTime today = TimeHelper.GetDateTime();
		DateTime dt = today;
		// Subtracts each time-of-day component of the server time, leaving midnight of that day;
		// for example 14:35:20.250 minus 14h, 35m, 20s and 250ms gives 00:00:00.000.
		dt = dt.AddHours(-today.Hour);
		dt = dt.AddMinutes(-today.Minute);
		dt = dt.AddSeconds(-today.Second);
		dt = dt.AddMilliseconds(-today.Millisecond);
		return dt;
	}

	public static System.DateTime GetDateTimeWithTimeStamp(long timeStamp)
	{
		return UtcTimeStampToLocalDateTime(timeStamp);
	}

	private static System.DateTime UtcTimeStampToLocalDateTime(long utcTimeStamp)
	{
		// The epoch is built with Utc kind, so the milliseconds count from the Unix epoch;
		// ToLocalTime then moves the result into the device's time zone, not the server's.
		System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
		dateTime = dateTime.AddMilliseconds(utcTimeStamp).ToLocalTime();
		return dateTime;
	}

	public static long CurrentTimeStamp()
	{
		return TimeManager.CurrentTimeStamp();
	}

	public static long ConvertDateTimeToMiliseconds(System.DateTime curDateTime)
	{
		System.DateTime baseTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
		// Ticks are 100 ns each, so dividing by 10000 gives milliseconds; 2 seconds past the epoch
		// is 20,000,000 ticks, giving 2000. The input's Kind is not consulted, so a local DateTime
		// is counted as if its wall clock were UTC.
		long result = curDateTime.Ticks - baseTime.Ticks;
		result /= 10000;
		return result;
	}

	public static System.DateTime ConvertMilisecondToDayTime(long milisec)
	{
		System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
		dateTime = dateTime.AddMilliseconds(milisec).ToLocalTime();
		return dateTime;
	}

	[System.Obsolete("Be carefull!!!")]
	public static double DurationInDays(long startDate, long endDate, bool isRoundUp = false)
	{
		System.DateTime dt1 = ConvertMilisecondToDayTime(startDate);
		System.DateTime dt2 = ConvertMilisecondToDayTime(endDate);
		// Math.Abs makes the order of the two timestamps irrelevant; without rounding the result
		// keeps its fractional day.
		double result = Math.Abs(dt2.Subtract(dt1).TotalDays);
		if (isRoundUp) {
			result = (int)(result + 0.9583333134651184);
		}
		return result;
	}

	public static string TimeSpanToFullTime(TimeSpan span)
	{
		// Only the Hours and Minutes components are printed, so a span of 1 day 3 hours 5 minutes
		// shows as "03時 05分".
		return string.Format("{0:00}時 {1:00}分", span.Hours, span.Minutes);
	}

    public static string ConvertFromNowToFormatHourMinuteSecond(long time)
    {
        System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
        dt = dt.AddMilliseconds(time).ToLocalTime();
        // The timestamp becomes a local DateTime, and its month, day, hour, minute and second are
        // each zero-padded to two digits.
        return string.Format("{0:D2}m{1:D2}d{2:D2}h{3:D2}m{4:D2}s", dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
    }

    public static string ConvertFromNowToFormatHourMinute(long time)
    {
        System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
        dt = dt.AddMilliseconds(time).ToLocalTime();
        return string.Format("{0:D2}:{1:D2}", dt.Hour, dt.Minute);
    }

    public static string ConvertFromNowToFormatFullDate(long time)
    {
        System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
        dt = dt.AddMilliseconds(time).ToLocalTime();
        return string.Format("{0:D2}月{1:D2}日 {2:D2}:{3:D2}", dt.Month, dt.Day, dt.Hour, dt.Minute);
    }

    public static string ConvertFromSecondsToFormatMinuteSecond(long seconds)
    {
        // TimeSpan.Minutes is the 0–59 component, so whole hours are dropped: 3725 seconds (1h 2m
        // 5s) prints "02:05".
        TimeSpan timeSpan = System.TimeSpan.FromSeconds(seconds);
        string strTime = string.Empty;
        if (timeSpan.Minutes > 0) {
            strTime = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
        } else {
            strTime = string.Format("00:{0:D2}", timeSpan.Seconds);
        }
        return strTime;
    }

    public static string ConvertFromSecondsToFormatMinuteSecondJP(long seconds)
    {
        TimeSpan timeSpan = System.TimeSpan.FromSeconds(seconds);
        string strTime = string.Empty;
        // The zero-minute branch keeps the colon form, so 5 seconds prints "00:05秒", while 65
        // seconds prints "01分05秒".
        if (timeSpan.Minutes > 0) {
            strTime = string.Format("{0:D2}分{1:D2}秒", timeSpan.Minutes, timeSpan.Seconds);
        } else {
            strTime = string.Format("00:{0:D2}秒", timeSpan.Seconds);
        }
        return strTime;
    }

    public static string ConvertFromSecondsToFormatTime(long seconds, string dayText = "D", string hoursText = "H",
                                                        string munitesText = "M", string secondsText = "S")
    {
        TimeSpan timeSpan = System.TimeSpan.FromSeconds(seconds);
        string strTime = string.Empty;
        // Shows only the two largest units, starting at the largest nonzero one: 90061 seconds
        // prints "01D 01H", and 45 seconds prints "00M 45S". The labels are concatenated into the
        // format string, so they must not contain braces.
        if (timeSpan.Days > 0) {
            strTime = string.Format("{0:D2}" + dayText + " {1:D2}" + hoursText, timeSpan.Days, timeSpan.Hours);
        } else if (timeSpan.Hours > 0) {
            strTime = string.Format("{0:D2}" + hoursText + " {1:D2}" + munitesText, timeSpan.Hours, timeSpan.Minutes);
        } else if (timeSpan.Minutes > 0) {
            strTime = string.Format("{0:D2}" + munitesText + " {1:D2}" + secondsText, timeSpan.Minutes, timeSpan.Seconds);
        } else {
            strTime = string.Format("{0:D2}" + munitesText + " {1:D2}" + secondsText, timeSpan.Minutes, timeSpan.Seconds);
        }
        return strTime;
    }

    public static string ConvertFromSecondsToFormatTimeJPLanguage(long seconds)
    {
        TimeSpan timeSpan = System.TimeSpan.FromSeconds(seconds);
        string strTime = string.Empty;
        // Uses the same two-unit selection with fixed Japanese labels: 3725 seconds prints "01時間
        // 02分".
        if (timeSpan.Days > 0) {
            strTime = string.Format("{0:D2}日 {1:D2}時間", timeSpan.Days, timeSpan.Hours);
        } else if (timeSpan.Hours > 0) {
            strTime = string.Format("{0:D2}時間 {1:D2}分", timeSpan.Hours, timeSpan.Minutes);
        } else if (timeSpan.Minutes > 0) {
            strTime = string.Format("{0:D2}分 {1:D2}秒", timeSpan.Minutes, timeSpan.Seconds);
        } else {
            strTime = string.Format("{0:D2}分 {1:D2}秒", timeSpan.Minutes, timeSpan.Seconds);
        }
        return strTime;
    }

    public static string FormatToDHMSTime(long seconds)
    {
        TimeSpan timeSpan = System.TimeSpan.FromSeconds(seconds);
        string strTime = string.Empty;
        // Prints every unit from the largest nonzero one down to seconds: 3725 seconds prints
        // "01時間 02分 05秒", and 5 seconds prints "05秒".
        if (timeSpan.Days > 0) {
            strTime = string.Format("{0:D2}日 {1:D2}時間 {2:D2}分 {3:D2}秒", timeSpan.Days, timeSpan.Hours,
                                    timeSpan.Minutes, timeSpan.Seconds);
        } else if (timeSpan.Hours > 0) {
            strTime = string.Format("{0:D2}時間 {1:D2}分 {2:D2}秒", timeSpan.Hours, timeSpan.Minutes,
                                    timeSpan.Seconds);
        } else if (timeSpan.Minutes > 0) {
            strTime = string.Format("{0:D2}分 {1:D2}秒", timeSpan.Minutes, timeSpan.Seconds);
        } else {
            strTime = string.Format("{0:D2}秒", timeSpan.Seconds);
        }
        return strTime;
    }

    public static bool CheckNowIsPassDateOf(System.DateTime last)
	{
		System.DateTime now = TimeManager.GetServerTime();
		// The integer part of ToOADate is a whole-day count, so this detects a crossed midnight
		// rather than elapsed time: 23:59 yesterday against 00:01 today gives 1 and returns true.
		if ((long)now.ToOADate() - (long)last.ToOADate() > 0) {
			return true;
		}
		return false;
	}

	public static bool CheckNowIsPassDateOf(long lastMili)
	{
		// Maps the timestamp onto the server clock first, so both sides of the day comparison use
		// the same clock.
		System.DateTime lastDay = TimeManager.TimeStampToServerTime(lastMili);
		System.DateTime now = TimeManager.GetServerTime();
		if ((long)now.ToOADate() - (long)lastDay.ToOADate() > 0) {
			return true;
		}
		return false;
	}

	public static bool CheckNowIsPassMonthOf(long lastMili)
	{
		System.DateTime lastDay = TimeManager.TimeStampToServerTime(lastMili);
		System.DateTime now = TimeManager.GetServerTime();
		// The comparison is by calendar month, not elapsed days: December of one year against
		// January of the next is true.
		return IsBiggerByMonth(lastDay, now);
	}

	public static bool CheckNowIsInTime(long startMili, long finishMili)
	{
		long now = CurrentTimeStamp();
		// Both bounds are inclusive.
		if (now >= startMili && now <= finishMili) {
			return true;
		}
		return false;
	}

	public static bool CheckNowIsInTime(System.DateTime startDate, System.DateTime endDate)
	{
		long now = CurrentTimeStamp();
		System.DateTime serverNow = TimeManager.GetServerTime();
		// A Utc bound converts straight to epoch milliseconds. Any other bound is read as a
		// server-clock time and placed by its offset from server now: an end 90 s after server
		// now, with now at 1,000,000, gives 1,090,000.
		long startTime = startDate.Kind == DateTimeKind.Utc ? ConvertDateTimeToMiliseconds(startDate) : now + (long)(startDate - serverNow).TotalMilliseconds;
		long endTime = endDate.Kind == DateTimeKind.Utc ? ConvertDateTimeToMiliseconds(endDate) : now + (long)(endDate - serverNow).TotalMilliseconds;
		return now >= startTime && now <= endTime;
	}

	public static bool IsBiggerByMonth(System.DateTime last, System.DateTime now)
	{
		if (now.Year == last.Year)
		{
			return (now.Month - last.Month > 0);
		}
		return (now.Year - last.Year > 0);
	}

	public static bool CheckNowIsInTime(string startDateStr, string endDateStr)
	{
		try
		{
			DateTime startDate;
			// The return values are ignored, so a failed parse leaves DateTime.MinValue: a bad
			// start lets the window open from the earliest time, and a bad end makes the check
			// false. A null provider means the current culture's date separator replaces "/".
			DateTime.TryParseExact(startDateStr, TimeHelper.patternTimeServer, null, System.Globalization.DateTimeStyles.None, out startDate);
			DateTime endDate;
			DateTime.TryParseExact(endDateStr, TimeHelper.patternTimeServer, null, System.Globalization.DateTimeStyles.None, out endDate);
			System.DateTime now = TimeManager.GetServerTime();
			return now >= startDate && now <= endDate;
		}
		catch(Exception)
		{
		}
		return false;
	}

	/// <summary>
	/// Millisecond counts used with the millisecond timestamps.
	/// </summary>
	public static readonly long MILISECOND_IN_MINUTE = 1000 * 60;
	public static readonly long MILISECOND_IN_HOUR = 1000 * 60 * 60;
	public static readonly long MILISECOND_IN_DAY = 1000 * 60 * 60 * 24;
	/// <summary>
	/// Get the current time stamp by day.
	/// ex. time = 12/1/2019 14:00:00 => int: 18231
	/// </summary>
	/// <returns>The time stamp by day.</returns>
	public static int GetTimeStampByDay()
	{
		// Integer division gives whole days since the Unix epoch, so the count rolls over at UTC
		// midnight, not local midnight.
		return (int)(CurrentTimeStamp() / MILISECOND_IN_DAY);
	}

	public static bool InTimeInDay(long now, string startTime, string endTime)
	{
		// now is compared directly against milliseconds since midnight, so callers must pass a
		// time-of-day offset. A window that crosses midnight, such as "22:00" to "02:00", never
		// matches.
		long timeInMiliseconds = GetTimeInDayByString(startTime);
		long endTimeInMiliseconds = GetTimeInDayByString(endTime);
		if (now >= timeInMiliseconds && now <= endTimeInMiliseconds)
			return true;
		else
			return false;
	}

	public static bool InTimeInDay(long now, string startTime, string endTime, long extraTime)
	{
		long timeInMiliseconds = GetTimeInDayByString(startTime);
		long endTimeInMiliseconds = GetTimeInDayByString(endTime);
		// extraTime extends only the end of the window.
		if (now >= timeInMiliseconds && now <= endTimeInMiliseconds + extraTime)
			return true;
		else
			return false;
	}

	public static long GetTimeInDayByString(string time)
	{
		long timeInMilisec = 0;
		// Accepts "HH:mm" or "HH:mm:ss"; "01:30" gives (3600 + 1800) * 1000 = 5,400,000. A string
		// without a colon throws on the index, and a non-numeric part throws in long.Parse; no
		// range check is made, so "25:00" passes.
		string[] timeParse = time.Split(':');
		long hour = long.Parse(timeParse[0]);
		long minute = long.Parse(timeParse[1]);
		long second = 0;
		if (timeParse.Length >= 3) {
			second = long.Parse(timeParse[2]);
		}
		timeInMilisec = (hour * 60 * 60 + minute * 60 + second) * 1000;
		return timeInMilisec;
	}

	public static DateTime GetStartOfWeek(DateTime dt, DayOfWeek startOfWeek)
	{
		// Counts the days back to the most recent startOfWeek, wrapped into 0–6: Sunday (0) with a
		// Monday (1) start gives -1, then 6 days back.
		int diff = (int)dt.DayOfWeek - (int)startOfWeek;
		if (diff < 0)
		{
			diff += 7;
		}

		return dt.AddDays(-1 * diff).Date;
	}

	public static bool IsSameDay(long mili1, long mili2)
	{
		DateTime dt1 = TimeManager.TimeStampToServerTime(mili1);
		DateTime dt2 = TimeManager.TimeStampToServerTime(mili2);
		// Uses the same whole-day ToOADate comparison as CheckNowIsPassDateOf, with both
		// timestamps on the server clock.
		return ((long)dt1.ToOADate()) == ((long)dt2.ToOADate());
	}

	public static bool IsToday(long mili)
	{
		return IsSameDay(mili, CurrentTimeStamp());
	}
}
