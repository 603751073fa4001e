/*
 * Sends the update-delegate command with a single boolean under the key "delegate". No guild id or
 * member id is included in the parameters.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class DelegateOnOffRequest : GuildRequest
{
    public bool IsDelegateOn { get; set; }

    public DelegateOnOffRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("delegate", IsDelegateOn);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_UPDATE_DELEGATE;
    }
}
