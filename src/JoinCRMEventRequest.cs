/*
 * Joins a CRM event by sending the event id and the device type, then reads back the user's record
 * for that event.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class JoinCRMEventRequest : SocketRequest {
    public long EventId;
    public DeviceType DeviceType;
    public override SubCmd GetCommand()
    {
        return SubCmd.CRM_JOIN_EVENT;
    }
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        param.Add("eventId", EventId);
        // The DeviceType enum value goes into the dictionary as it is.
        param.Add("deviceType", DeviceType);
        return param;
    }
}
public class JoinCRMEventResponse : ApiResponse {
    public UserCRMEvent UserEvent;
    public override void ParseData(Dictionary<string, object> data)
    {
        UserEvent = Parser.GetModel<UserCRMEvent>(data, "userCRMEvent");
    }    
}
