using System;
using System.Collections.Generic;

/// <summary>
/// Named values handed on with a command or to a screen (a gacha pack and its screen, a currency
/// and its ticket...); the receiver reads them by name.
/// </summary>
[Serializable]
public class ObjectParam
{
    public Dictionary<string, object> data = new Dictionary<string, object>();

    /// <summary>
    /// The value held under the name, or defaultValue when there is none of that type.
    /// </summary>
    public T Get<T>(string key, T defaultValue)
    {
        object value;
        if (data != null && data.TryGetValue(key, out value) && value is T)
        {
            return (T)value;
        }
        return defaultValue;
    }
}
