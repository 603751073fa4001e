/*
 * Reports a finished dungeon run with five values: the user dungeon id, the dungeon id, the stage
 * id, whether the run succeeded and whether a friend helper was summoned. Each value goes under
 * the key matching its property name.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class FinishDungeonRequest : SocketRequest
{
    public long userDungeonId { get; set; }
    public long dungeonId { get; set; }
    public long dungeonStageId { get; set; }
    public bool success { get; set; }
    public bool summonFriendHelper { get; set; }
    public FinishDungeonRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("userDungeonId", userDungeonId);
        dataDict.Add("dungeonId", dungeonId);
        dataDict.Add("dungeonStageId", dungeonStageId);
        // Both booleans are sent as raw bool values, so a failed run and an unsummoned helper are
        // sent as false.
        dataDict.Add("success", success);
        dataDict.Add("summonFriendHelper", summonFriendHelper);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ADVENTURE_DUNGEON_FINISH;
    }
}
