/*
 * Keeps the entries under list as raw objects; turning them into models is left to whoever reads
 * ListData.
 */
using System.Collections.Generic;

public class GetMasterModelResponse : ApiResponse
{
    public GetMasterModelResponse()
    { }

    public List<object> ListData { get; private set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        ListData = Parser.GetList(data, "list");
    }
}
