/// <summary>
/// Text forms of ids and numbers shown to the player.
/// </summary>
public static class Formatter
{
    public static string FormatUserId(long userId)
    {
        return userId.ToString();
    }

    /// <summary>
    /// Thousands separated by commas: 1234567 gives "1,234,567".
    /// </summary>
    public static string FormatNumber(long number)
    {
        return number.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A span in its two largest units, as TimeHelper writes them: 90 seconds gives "01分 30秒".
    /// </summary>
    public static string FormatTimeSpan(System.TimeSpan span)
    {
        return TimeHelper.ConvertFromSecondsToFormatTimeJPLanguage((long)span.TotalSeconds);
    }

    /// <summary>
    /// A span given in milliseconds, as FormatTimeSpan writes it.
    /// </summary>
    public static string FormatDeltaTime(long milliseconds)
    {
        return FormatTimeSpan(System.TimeSpan.FromMilliseconds(milliseconds));
    }

    /// <summary>
    /// The time gone since the timestamp (milliseconds), as FormatTimeSpan writes it.
    /// </summary>
    public static string FormatDeltaTimeByTimeStamp(long timeStamp)
    {
        return FormatDeltaTime(TimeHelper.CurrentTimeStamp() - timeStamp);
    }
}
