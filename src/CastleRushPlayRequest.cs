/*
 * Starts a castle rush run with the chosen supporter and reads back that leader's stats and gear.
 * The request copies three members of its LeaderDataRequest into the parameters, and the response
 * writes the reply's fields into its LeaderDataResponse.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class CastleRushPlayRequest : SocketRequest {
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        // The LeaderDataRequest field is created inline, so callers fill its members before
        // GetParam builds the dictionary.
        param.Add("supporterId", LeaderDataRequest.UserId);
        param.Add("group", LeaderDataRequest.SummonFriendType);
        param.Add("battleType", LeaderDataRequest.BattleType);
        return param;
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.CASTLE_RUSH_PLAY;
    }
    public LeaderDataRequest LeaderDataRequest = new LeaderDataRequest();

}

public class CastleRushPlayResponse : ApiResponse {
    public override void ParseData(Dictionary<string, object> data) {
        // Values are written into the instance created at construction rather than into a new
        // object, so any code holding that instance sees them after parsing.
        LeaderDataResponse.MasterId = Parser.GetLong(data, "masterId", 0);
        LeaderDataResponse.MaxLevel = Parser.GetInt(data, "maxLevel", 0);
        LeaderDataResponse.Level = Parser.GetInt(data, "level", 0);
        LeaderDataResponse.Rarity = Parser.GetEnum<RarityType>(data, "rarity");
        LeaderDataResponse.SkinId = Parser.GetLong(data, "currentSkinId", 0);
        LeaderDataResponse.SkinStats = Parser.GetListModel<EquipStat>(data, "skinStats");
        LeaderDataResponse.Equips = Parser.GetListModel<UserEquip>(data, "equips");
    }

    public LeaderDataResponse LeaderDataResponse = new LeaderDataResponse();
}
