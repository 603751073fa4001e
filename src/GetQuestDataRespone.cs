/*
 * Quest refresh reply whose ParseData reads nothing and stores no fields.
 */
using System.Collections.Generic;

public class GetQuestDataRespone : ApiResponse {
    public override void ParseData(Dictionary<string, object> data) {
    }
}
