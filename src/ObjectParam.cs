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
}
