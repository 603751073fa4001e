/*
 * Sends a CRM event update for EventId and reads back the user's record for that event from the
 * userCRMEvent key into a UserCRMEvent model.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class CheckCRMEventRequest : SocketRequest {
    public long EventId;

    public override SubCmd GetCommand()
    {
        return SubCmd.CRM_UPDATE_EVENT;
    }
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        param.Add("eventId", EventId);
        return param;
    }
}
public class CheckCRMEventResponse : ApiResponse {
    public UserCRMEvent UserEvent;
    public override void ParseData(Dictionary<string, object> data)
    {
        UserEvent = Parser.GetModel<UserCRMEvent>(data, "userCRMEvent");
    }    
}
