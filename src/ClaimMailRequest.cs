/*
 * Builds the socket request that claims a single mail. It sends UserMailId under "userMailId" with
 * the MAIL_CLAIM command.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ClaimMailRequest : SocketRequest
{
    public long UserMailId {get;set;}
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object> {
            { "userMailId" , UserMailId}
        };
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.MAIL_CLAIM;
    }
}
