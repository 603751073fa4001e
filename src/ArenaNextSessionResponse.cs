/*
 * Reads the next arena session's time window and id from a server reply, taking them from the
 * nested session dictionary.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ArenaNextSessionResponse : ApiResponse
{
    public long StartTime { get; private set;}
    public long EndTime { get; private set; }

	public long SessionId { get; private set; }

	public ArenaNextSessionResponse() { }

    public override void ParseData(Dictionary<string, object> data)
	{
        // All three values come from this inner session dictionary rather than from data itself,
        // and each read passes 0 as its default argument.
        Dictionary<string, object> session = Parser.GetDict(data, "session");
        StartTime = Parser.GetLong(session, "start", 0);
        EndTime = Parser.GetLong(session, "end", 0);
		SessionId = Parser.GetLong(session, "_id", 0);
	}
}
