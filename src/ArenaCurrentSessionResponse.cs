/*
 * Reads the current arena session's start, end and id from the nested session object; the setters
 * are private, so only ParseData fills them.
 */
using System.Collections.Generic;

public class ArenaCurrentSessionResponse : ApiResponse
{
    public long StartTime { get; private set; }
    public long EndTime { get; private set; }
    public long SessionId { get; private set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        var currentSessionData = Parser.GetDict(data, "session");
        StartTime = Parser.GetLong(currentSessionData, "start", 0);
        EndTime = Parser.GetLong(currentSessionData, "end", 0);
        SessionId = Parser.GetLong(currentSessionData, "_id", 0);
    }
}
