/*
 * Reads the server time as a long and the time zone as an int; the response key is timeZone while
 * the property is Timezone.
 */
using System.Collections.Generic;

public class GetTimeResponse : ApiResponse
{
    public GetTimeResponse()
    {
    }

    public long Time
    {
        get; private set;
    }

    public int Timezone
    {
        get; private set;
    }

    public override void ParseData(Dictionary<string, object> data)
    {
        Time = Parser.GetLong(data, "time");
        Timezone = Parser.GetInt(data, "timeZone");
    }
}
