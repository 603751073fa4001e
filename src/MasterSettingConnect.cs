/// <summary>
/// Connection settings: address, reconnect policy, counts and times, and a ping time.
/// </summary>
public class MasterSettingConnect : BaseModel
{
    public string Address { get; private set; }

    public MasterReconnectType ReconnectType { get; private set; }

    public int ReconnectNumber { get; private set; }

    public int ReconnectTime { get; private set; }

    public int PingTime { get; private set; }

    /// <summary>
    /// Appends msgId, then "&amp;token=" plus the token only when it is non-empty; e.g. maxNotifyId
    /// 42 without a token gives Address + "?msgId=42".
    /// </summary>
    public string GetWebSocketUrl(int maxNotifyId)
    {
        string url = string.Format("{0}?msgId={1}", Address, maxNotifyId);
        if (!string.IsNullOrEmpty(HeaderHelper.Token))
        {
            url = url + "&token=" + HeaderHelper.Token;
        }
        return url;
    }
}
