/*
 * Builds the MAIL_EXPIRED request. GetParam returns an empty parameter dictionary, so only the
 * command itself is sent.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;
#pragma warning disable 0108
public class DeleteExpiredMailRequest : SocketRequest
{
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object> {
            
        };
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.MAIL_EXPIRED;
    }
}
