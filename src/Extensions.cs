using System;

/// <summary>
/// Helpers the game calls on its own types.
/// </summary>
public static class Extensions
{
    /// <summary>
    /// The enum member's number, e.g. RarityType.Six gives 6.
    /// </summary>
    public static int ToInt(this Enum value)
    {
        return Convert.ToInt32(value);
    }

    /// <summary>
    /// The whole number the text holds, e.g. "12" gives 12; text that holds none gives 0.
    /// </summary>
    public static int ToInt(this string value)
    {
        int result;
        int.TryParse(value, out result);
        return result;
    }

    /// <summary>
    /// Logs the message to the console under the caller's type name.
    /// </summary>
    public static void JLog(this object source, string message)
    {
        UnityEngine.Debug.Log("[" + source.GetType().Name + "] " + message);
    }

    /// <summary>
    /// The length items of the array from index on, e.g. {"a", "b", "c"}.SubArray(1, 2) gives
    /// {"b", "c"}.
    /// </summary>
    public static T[] SubArray<T>(this T[] data, int index, int length)
    {
        var result = new T[length];
        Array.Copy(data, index, result, 0, length);
        return result;
    }
}
