/*
 * Parses the auto-join reply with GetGuildInfoResponse's parsing and adds nothing of its own.
 */
using com.lanbeto.aya2.flatbuffers.api;

public class AutoJoinGuildInfoResponse : GetGuildInfoResponse
{
    public AutoJoinGuildInfoResponse() { }
}
