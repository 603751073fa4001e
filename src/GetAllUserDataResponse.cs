/*
 * Keeps the reply's userData dictionary unparsed in UserData for callers to read.
 */
using System.Collections.Generic;

public class GetAllUserDataResponse : ApiResponse {
    public Dictionary<string, object> UserData {
        get;
        private set;
    }

    public override void ParseData(Dictionary<string, object> data) {
        UserData = Parser.GetDict(data, "userData");
    }
}
