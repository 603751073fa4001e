/*
 * Sends Description under the key description with USER_UPDATE_DESCRIPTION; no length or null
 * check is done here.
 */
using System.Collections.Generic;

public class UpdateDescriptionRequest : SocketRequest
{
    public string Description;

    public UpdateDescriptionRequest()
    {

    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_UPDATE_DESCRIPTION;
    }
    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("description", Description);
        return data;
    }
}
