/*
 * Removes the Gmail login by sending the current user id and unique id from UserMetaService, with
 * loginMethod set to GMAIL, under USER_UNVERIFY.
 */
using System.Collections.Generic;

public class RemoveGmailRequest : SocketRequest
{
    public RemoveGmailRequest()
    {
    }

    public override Dictionary<string, object> GetParam()
    {
        // Both ids are read from UserMetaService when GetParam runs, so the request has no fields
        // of its own to set.
        var data = new Dictionary<string, object>
        {
            { "userId", Service<UserMetaService>.Instance.GetUserId() },
            { "uniqueId", Service<UserMetaService>.Instance.GetUniqueId() },
            { "loginMethod", (int)com.lanbeto.aya2.flatbuffers.api.LoginMethod.GMAIL }
        };
        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_UNVERIFY;
    }
}
