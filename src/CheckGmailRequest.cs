/*
 * Asks whether a Google account is already linked by sending only its ID token under
 * USER_CHECK_EXIST_GMAIL, without the device fields that AddGmailRequest adds.
 */
using System.Collections.Generic;

public class CheckGmailRequest : SocketRequest
{
    public CheckGmailRequest()
    {
    }

    public string GoogleToken;

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>
        {
            { "googleIdToken", GoogleToken }
        };
        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_CHECK_EXIST_GMAIL;
    }
}
