/*
 * Sends a new castle rush difficulty under the guild update command and reads back a success flag,
 * which defaults to false.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ChangeDifficultyRequest : SocketRequest
{
    public CastleRushDifficulty Difficulty { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        // The enum value itself goes into the dictionary, not a string or a number.
        param.Add("difficulty", Difficulty);
        return param;
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_UPDATE_CASTLE_RUSH_DIFFICULTY;
    }
}
public class ChangeDifficultyResponse : ApiResponse
{
    public bool Success { get; private set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        Success = Parser.GetBool(data, "success", false);
    }
}
