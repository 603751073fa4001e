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
}
