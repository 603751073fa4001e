/*
 * Reads the "userEquip" model from a select-ticket claim reply into userEquip.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ClaimMailSelectTicketResponse : ApiResponse {
    public UserEquip userEquip;
    public override void ParseData(Dictionary<string, object> data) {
        userEquip = Parser.GetModel<UserEquip>(data, "userEquip");
    }
}
