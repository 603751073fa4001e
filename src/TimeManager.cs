using System;
using UnityEngine;

/// <summary>
/// The server's clock. Each sync stores the server's time stamp (milliseconds since 1970 UTC) and
/// its time zone (hours from UTC); the current server time runs on from the last sync by the
/// device's real time. Before the first sync, or with UseDeviceTime, the device clock is used.
/// </summary>
public class TimeManager : Singleton<TimeManager>
{
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static bool UseDeviceTime;

    private static bool _synced;
    private static long _serverTimeStamp;
    private static float _syncRealtime;
    private static int _timezone;

    /// <summary>
    /// Set once the home data is loaded, so time events are pushed only from then on.
    /// </summary>
    public bool AllowPushEventTime { get; set; }

    public void UpdateTime(long currentTime, int timezone)
    {
        _serverTimeStamp = currentTime;
        _timezone = timezone;
        _syncRealtime = Time.realtimeSinceStartup;
        _synced = true;
    }

    /// <summary>
    /// Asks the server for its time over the realtime socket and syncs to the answer.
    /// </summary>
    public void UpdateTime(Action onSuccess)
    {
        var request = new GetTimeRequest();
        request.Request<GetTimeResponse>(response =>
        {
            UpdateTime(response.Time, response.Timezone);
            ActionUtil.Execute(onSuccess);
        });
    }

    public static long CurrentTimeStamp()
    {
        if (UseDeviceTime || !_synced)
        {
            return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
        }
        return _serverTimeStamp + (long)((Time.realtimeSinceStartup - _syncRealtime) * 1000d);
    }

    public static DateTime GetServerTime()
    {
        return TimeStampToServerTime(CurrentTimeStamp());
    }

    /// <summary>
    /// The wall-clock time in the server's zone, of Kind Unspecified.
    /// </summary>
    public static DateTime TimeStampToServerTime(long timeStamp)
    {
        var utc = Epoch.AddMilliseconds(timeStamp).AddHours(_timezone);
        return new DateTime(utc.Ticks, DateTimeKind.Unspecified);
    }

    public static long ServerTimeToTimeStamp(DateTime serverTime)
    {
        return (long)(serverTime.AddHours(-_timezone) - new DateTime(1970, 1, 1)).TotalMilliseconds;
    }
}
