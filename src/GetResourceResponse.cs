/*
 * Parses the resources array of the reply into MasterResource models held in ListResource.
 */
using System.Collections.Generic;

public class GetResourceResponse : ApiResponse {
    public List<MasterResource> ListResource {
        get;
        private set;
    }

    public override void ParseData(Dictionary<string, object> data) {
        ListResource = Parser.GetListModel<MasterResource>(data, "resources");
    }
}
