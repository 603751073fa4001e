/*
 * Fetches the user's CRM events: the request sends no parameters, and the response turns the
 * userCRMEvents list into UserCRMEvent models.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class CRMGetEventRequest : SocketRequest {
    public override SubCmd GetCommand()
    {
        return SubCmd.CRM_GET_EVENT;
    }
    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object>();
    }
}
public class CRMGetEventResponse : ApiResponse {
    public List<UserCRMEvent> Events;
    public override void ParseData(Dictionary<string, object> data)
    {
        Events = Parser.GetListModel<UserCRMEvent>(data, "userCRMEvents");
    }
}
