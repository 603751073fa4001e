/*
 * Reads the "payload" string from the reply, falling back to an empty string when the key is
 * missing.
 */
using System.Collections.Generic;
using System.Text;
using com.lanbeto.aya2.flatbuffers.api;

public class GetPayloadResponse : ApiResponse {
    public string payload { set; get; }

    public override void ParseData(Dictionary<string, object> data)
    {
        payload = Parser.GetString(data, "payload", string.Empty);
    }
}
