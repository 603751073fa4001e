/*
 * Builds the MAIL_CLAIM_SUMMON_SELECT_TICKET request. It sends the mail id and the chosen reward
 * id, the latter under "rewardId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ClaimMailSelectTicketRequest : SocketRequest {
    public long UserMailId {get;set;}
    public long IdRequest {get;set;}
    public MasterStat ChoosenEquipStat {set; get;}

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object> {
            { "userMailId" , UserMailId},
            { "rewardId" , IdRequest }
        };
        // The stat entry is added only when a stat was chosen. With ChoosenEquipStat null, the
        // request carries just the two ids.
        if(ChoosenEquipStat != null){
            param.Add("choosenEquipStat" , ChoosenEquipStat.GetDict());
        }
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.MAIL_CLAIM_SUMMON_SELECT_TICKET;
    }
}
