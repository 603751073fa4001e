using System;
using System.Linq;

/// <summary>
/// What the game calls on values besides Extensions.ToInt: the highest value of an enum's type, the
/// value after or before one (staying at the last or first), and text as a long (0 when it holds
/// none).
/// </summary>
public static class ValueExtension
{
    public static T MaxValue<T>(this T value) where T : struct, Enum
    {
        return Enum.GetValues(typeof(T)).Cast<T>().Max();
    }

    public static T Next<T>(this T value) where T : struct, Enum
    {
        var values = (T[])Enum.GetValues(typeof(T));
        int index = Array.IndexOf(values, value);
        return index >= 0 && index < values.Length - 1 ? values[index + 1] : value;
    }

    public static T Previous<T>(this T value) where T : struct, Enum
    {
        var values = (T[])Enum.GetValues(typeof(T));
        int index = Array.IndexOf(values, value);
        return index > 0 ? values[index - 1] : value;
    }

    public static long ToLong(this string value)
    {
        long number;
        return long.TryParse(value, out number) ? number : 0;
    }
}
