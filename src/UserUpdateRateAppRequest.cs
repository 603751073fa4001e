/*
 * Sends a single isDone boolean under USER_UPDATE_RATE_APP_STATUS; CheatResetRateAppStatus uses
 * the related CHEAT_USER_UPDATE_RATE_APP_STATUS sub-command.
 */
using System.Collections.Generic;

public class UserUpdateRateAppRequest : SocketRequest
{
    public UserUpdateRateAppRequest()
    {
    }

    /// <summary>
    /// Defaults to false, so an unset request sends isDone as false.
    /// </summary>
    public bool IsDone { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();

        data.Add("isDone", IsDone);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_UPDATE_RATE_APP_STATUS;
    }
}
