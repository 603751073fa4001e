/*
 * Builds the socket request that claims all mail of one kind: GetParam sends the MailItemType in
 * Type under "type", and GetCommand selects MAIL_CLAIM_ALL.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;
using System;
#pragma warning disable 0108
public class ClaimMailAllRequest : SocketRequest
{
    public MailItemType Type;
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object> {
            { "type" , Type }
        };
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.MAIL_CLAIM_ALL;
    }
}
