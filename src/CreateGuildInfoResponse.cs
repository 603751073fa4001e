/*
 * Parses the guild-create reply exactly as GetGuildInfoResponse does; nothing is added.
 */
using com.lanbeto.aya2.flatbuffers.api;

public class CreateGuildInfoResponse : GetGuildInfoResponse
{
    public CreateGuildInfoResponse() { }
}
