/*
 * Builds the SHOP_RECOVER_STAMINA_BY_TICKET request, sending the user ticket id under
 * "userTicketId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class RecoverStaminaByTicketRequest : SocketRequest {
    public long userTicketId { get; set; }
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("userTicketId", userTicketId);

        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.SHOP_RECOVER_STAMINA_BY_TICKET;
    }
}
