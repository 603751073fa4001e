/*
 * Parses the mission-start reply into the user's chapter and the supporting leader's data: master
 * id, levels, rarity, skin, skin stats and equipment.
 */
using System.Collections.Generic;

public class AdventureMissionStartResponse : ApiResponse
{
    public UserChapter UserChapter;
    /// <summary>
    /// Created when the response is built, because ParseData only assigns fields on this object and
    /// never replaces it.
    /// </summary>
    public LeaderDataResponse LeaderDataResponse = new LeaderDataResponse();

    public override void ParseData(Dictionary<string, object> data)
    {
        // The chapter key is capitalized, unlike the other keys read here.
        UserChapter = Parser.GetModel<UserChapter>(data, "UserChapter");
        LeaderDataResponse.MasterId = Parser.GetLong(data, "masterId", 0);
        LeaderDataResponse.MaxLevel = Parser.GetInt(data, "maxLevel", 0);
        LeaderDataResponse.Level = Parser.GetInt(data, "level", 0);
        LeaderDataResponse.Rarity = Parser.GetEnum<RarityType>(data, "rarity");
        LeaderDataResponse.SkinId = Parser.GetLong(data, "currentSkinId", 0);
        LeaderDataResponse.SkinStats = Parser.GetListModel<EquipStat>(data, "skinStats");
        LeaderDataResponse.Equips = Parser.GetListModel<UserEquip>(data, "equips");
    }
}
