/*
 * Reads the count under the key "Times" into Times, using 0 when the key is absent.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetAllBoughtTimesResponse : ApiResponse
{
    public long Times   {set; get;}
    public override void ParseData(Dictionary<string, object> data)
    {
        Times = Parser.GetLong(data, "Times", 0);
    }

   
}
