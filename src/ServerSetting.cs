/// <summary>
/// Server setting sent by checkstartup and getsetting: where the realtime sockets connect.
/// </summary>
[FirstLetterLowercase]
public class ServerSetting : BaseModel
{
    public ServerSetting() { }

    /// <summary>
    /// Connect section of the api socket
    /// </summary>
    public MasterSettingConnect ApiSettingConnect { get; private set; }

    /// <summary>
    /// Connect section of the battle socket
    /// </summary>
    public MasterSettingConnect BattleSettingConnect { get; private set; }
}
