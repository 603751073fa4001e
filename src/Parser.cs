/*
 * Each getter first calls GetValue, which gives null for a null dictionary, a null key or an
 * absent key, then passes the result to a To* converter, which turns null into the caller's
 * default. The converters accept several source types: strings are parsed with the invariant
 * culture, bools become 1 or 0, and other IConvertible values go through Convert. The list getters
 * never return null, and the model getters build each model with ParseDict. The Convert* methods
 * go the other way, flattening typed lists into List<object>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Reads typed values out of the dictionaries that MiniJSON gives (whole numbers as long, other
/// numbers as double, objects as Dictionary, arrays as List), and turns lists back into plain lists
/// for a request. A missing or null key gives the default.
/// </summary>
public static class Parser
{
    public static long GetLong(Dictionary<string, object> dict, string key, long defaultValue = 0)
    {
        return ToLong(GetValue(dict, key), defaultValue);
    }

    public static int GetInt(Dictionary<string, object> dict, string key, int defaultValue = 0)
    {
        // The long is narrowed by a plain cast, so in an unchecked context a value beyond int
        // range wraps: 4294967297 becomes 1.
        return (int)ToLong(GetValue(dict, key), defaultValue);
    }

    public static float GetFloat(Dictionary<string, object> dict, string key, float defaultValue = 0f)
    {
        // The value is read as a double and then narrowed, so digits beyond float precision are
        // lost.
        return (float)ToDouble(GetValue(dict, key), defaultValue);
    }

    public static double GetDouble(Dictionary<string, object> dict, string key, double defaultValue = 0)
    {
        return ToDouble(GetValue(dict, key), defaultValue);
    }

    public static bool GetBool(Dictionary<string, object> dict, string key, bool defaultValue = false)
    {
        return ToBool(GetValue(dict, key), defaultValue);
    }

    public static string GetString(Dictionary<string, object> dict, string key, string defaultValue = null)
    {
        return ToText(GetValue(dict, key), defaultValue);
    }

    /// <summary>
    /// The value may be the enum's number or its name.
    /// </summary>
    public static T GetEnum<T>(Dictionary<string, object> dict, string key, T defaultValue = default(T)) where T : struct
    {
        // ToEnum returns a boxed object, and the cast unboxes it; the default is boxed as T, so
        // the cast also works when the default comes back.
        return (T)ToEnum(typeof(T), GetValue(dict, key), defaultValue);
    }

    public static T ParseEnum<T>(string value) where T : struct
    {
        // Unlike GetEnum, this throws on null, empty or unknown text; names match regardless of
        // case.
        return (T)Enum.Parse(typeof(T), value, true);
    }

    public static Dictionary<string, object> GetDict(Dictionary<string, object> dict, string key)
    {
        return GetValue(dict, key) as Dictionary<string, object>;
    }

    /// <summary>
    /// A JSON object's text as a dictionary; null when the text is no object.
    /// </summary>
    public static Dictionary<string, object> GetDict(string json)
    {
        return MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
    }

    public static List<object> GetList(Dictionary<string, object> dict, string key)
    {
        // A missing key or a non-list value gives a new empty list, so callers can loop without a
        // null check.
        return GetValue(dict, key) as List<object> ?? new List<object>();
    }

    public static List<long> GetListLong(Dictionary<string, object> dict, string key)
    {
        var output = new List<long>();
        foreach (var item in GetList(dict, key))
        {
            // Unreadable items become 0 rather than being skipped, so the output keeps the input's
            // count and order.
            output.Add(ToLong(item, 0));
        }

        return output;
    }

    public static List<int> GetListInt(Dictionary<string, object> dict, string key)
    {
        var output = new List<int>();
        foreach (var item in GetList(dict, key))
        {
            // As in GetListLong, unreadable items become 0, and out-of-range values wrap in the
            // int cast.
            output.Add((int)ToLong(item, 0));
        }

        return output;
    }

    public static T GetModel<T>(Dictionary<string, object> dict, string key) where T : BaseModel, new()
    {
        var data = GetDict(dict, key);
        // An absent or non-object value yields null, not an empty model.
        if (data == null)
        {
            return null;
        }

        var model = new T();
        model.ParseDict(data);
        return model;
    }

    public static List<T> GetListModel<T>(Dictionary<string, object> dict, string key) where T : BaseModel, new()
    {
        var output = new List<T>();
        foreach (var item in GetList(dict, key))
        {
            var data = item as Dictionary<string, object>;
            // Entries that are not objects are dropped, so the result can be shorter than the JSON
            // array, unlike GetListLong, which keeps a 0.
            if (data != null)
            {
                var model = new T();
                model.ParseDict(data);
                output.Add(model);
            }
        }

        return output;
    }

    public static List<object> ConvertListValue<T>(List<T> list)
    {
        var output = new List<object>();
        if (list != null)
        {
            foreach (var item in list)
            {
                output.Add(item);
            }
        }

        return output;
    }

    public static List<object> ConvertListModel<T>(List<T> list) where T : BaseModel
    {
        var output = new List<object>();
        if (list != null)
        {
            foreach (var item in list)
            {
                // Null items stay as null entries, so positions match the source list.
                output.Add(item != null ? item.GetDict() : null);
            }
        }

        return output;
    }

    private static object GetValue(Dictionary<string, object> dict, string key)
    {
        object value;
        if (dict != null && key != null && dict.TryGetValue(key, out value))
        {
            return value;
        }

        return null;
    }

    public static long ToLong(object value, long defaultValue)
    {
        if (value == null)
        {
            return defaultValue;
        }

        // MiniJSON delivers whole numbers as long, so they return here unchanged.
        if (value is long)
        {
            return (long)value;
        }

        if (value is bool)
        {
            return (bool)value ? 1 : 0;
        }

        var text = value as string;
        if (text != null)
        {
            long number;
            // Integer text is tried first so large values keep full precision; text such as "12.7"
            // then falls to double parsing and truncates toward zero, giving 12.
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }

            double real;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real) ? (long)real : defaultValue;
        }

        if (value is double || value is float || value is decimal)
        {
            // Fractions truncate toward zero: 3.9 gives 3 and -3.9 gives -3.
            return (long)Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        // Excluding char keeps a character from becoming its code value; it falls through to the
        // default instead.
        if (value is IConvertible && !(value is char))
        {
            return Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        return defaultValue;
    }

    public static double ToDouble(object value, double defaultValue)
    {
        if (value == null)
        {
            return defaultValue;
        }

        if (value is bool)
        {
            return (bool)value ? 1 : 0;
        }

        var text = value as string;
        if (text != null)
        {
            double number;
            // Unparsable text gives the default, so "abc" with a default of 0 returns 0.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : defaultValue;
        }

        if (value is IConvertible && !(value is char))
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        return defaultValue;
    }

    public static bool ToBool(object value, bool defaultValue)
    {
        if (value == null)
        {
            return defaultValue;
        }

        if (value is bool)
        {
            return (bool)value;
        }

        var text = value as string;
        if (text != null)
        {
            bool flag;
            // bool.TryParse ignores case and surrounding white space, so "True" and " false " both
            // parse.
            if (bool.TryParse(text, out flag))
            {
                return flag;
            }

            long number;
            // Integer text counts as true when it is non-zero: "0" gives false and "2" gives true,
            // while other text gives the default.
            return long.TryParse(text, out number) ? number != 0 : defaultValue;
        }

        return ToDouble(value, 0) != 0;
    }

    public static string ToText(object value, string defaultValue)
    {
        if (value == null)
        {
            return defaultValue;
        }

        var text = value as string;
        if (text != null)
        {
            return text;
        }

        if (value is bool)
        {
            // Gives lowercase text, as JSON writes it, instead of bool.ToString's "True".
            return (bool)value ? "true" : "false";
        }

        var formattable = value as IFormattable;
        // Numbers are formatted with the invariant culture, so 1.5 stays "1.5" whatever the device
        // locale.
        return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
    }

    public static object ToEnum(Type enumType, object value, object defaultValue)
    {
        if (value == null)
        {
            return defaultValue;
        }

        var text = value as string;
        if (text != null)
        {
            long number;
            // Numeric text is taken as the enum's number, and any other text as a case-insensitive
            // name.
            if (!long.TryParse(text, out number))
            {
                try
                {
                    return Enum.Parse(enumType, text, true);
                }
                catch (ArgumentException)
                {
                    return defaultValue;
                }
            }

            // Enum.ToObject does not check for a defined member, so 99 yields a value outside the
            // named ones.
            return Enum.ToObject(enumType, number);
        }

        // Non-string values go through ToLong, so 2.0 maps to member 2, true to 1, and unreadable
        // values to 0.
        return Enum.ToObject(enumType, ToLong(value, 0));
    }
}
