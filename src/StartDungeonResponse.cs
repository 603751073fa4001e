/*
 * Fills the attached LeaderDataResponse from the start reply: master id, level, level cap, rarity,
 * current skin, skin stats and equipped items.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class StartDungeonResponse : ApiResponse
{
    /// <summary>
    /// Created up front so ParseData can write into it in place.
    /// </summary>
    public LeaderDataResponse LeaderDataResponse = new LeaderDataResponse();

    public StartDungeonResponse() { }

    public override void ParseData(Dictionary<string, object> data)
    {
        // masterId and currentSkinId fall back to 0 when missing; the "currentSkinId" value is
        // stored as SkinId.
        LeaderDataResponse.MasterId = Parser.GetLong(data, "masterId", 0);
        LeaderDataResponse.MaxLevel = Parser.GetInt(data, "maxLevel");
        LeaderDataResponse.Level = Parser.GetInt(data, "level");
        LeaderDataResponse.Rarity =  Parser.GetEnum<RarityType>(data, "rarity");
        LeaderDataResponse.SkinId = Parser.GetLong(data, "currentSkinId", 0);
        LeaderDataResponse.SkinStats = Parser.GetListModel<EquipStat>(data, "skinStats");
        LeaderDataResponse.Equips = Parser.GetListModel<UserEquip>(data, "equips");
    }
}
