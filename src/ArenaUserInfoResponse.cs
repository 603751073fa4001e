/*
 * Parses an arena info reply into the user's arena model, their rank (0 by default) and their
 * guild name (empty string by default).
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ArenaUserInfoResponse:ApiResponse
{
    public UserArena UserArena;
    public int Rank;
    public string GuildName;
    public override void ParseData(Dictionary<string, object> data)
    {
        UserArena = Parser.GetModel<UserArena>(data, "userArena");
        Rank = Parser.GetInt(data, "rank", 0);
        GuildName = Parser.GetString(data, "guildName", string.Empty);
    }
}
