/*
 * Sends the dungeon-start command with the user dungeon, dungeon and stage ids and a string
 * schedule id. It adds three supporter values read from the attached LeaderDataRequest.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class StartDungeonRequest : SocketRequest
{
    public long userDungeonId { get; set; }
    public long dungeonId { get; set; }
    public long dungeonStageId { get; set; }
    public string masterScheduleId { get; set; }

    /// <summary>
    /// Created together with the request, so GetParam can read from it even when the caller sets no
    /// supporter data.
    /// </summary>
    public LeaderDataRequest LeaderDataRequest = new LeaderDataRequest();

    public StartDungeonRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("userDungeonId", userDungeonId);
        dataDict.Add("dungeonId", dungeonId);
        dataDict.Add("dungeonStageId", dungeonStageId);
        dataDict.Add("masterScheduleId", masterScheduleId);
        // These three keys differ from the property names: UserId is sent as "supporterId",
        // SummonFriendType as "group" and BattleType as "battleType".
        dataDict.Add("supporterId", LeaderDataRequest.UserId);
        dataDict.Add("group", LeaderDataRequest.SummonFriendType);
        dataDict.Add("battleType", LeaderDataRequest.BattleType);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ADVENTURE_DUNGEON_START;
    }
}
