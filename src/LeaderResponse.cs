/*
 * Parses a leader detail reply into the LeaderDataResponse created with the response, writing each
 * field onto that same instance; LeaderDataRequest is a plain holder for the values LeaderRequest
 * sends.
 */
using System.Collections.Generic;

public class LeaderResponse : ApiResponse
{
	public LeaderDataResponse LeaderDataResponse = new LeaderDataResponse();

	public LeaderResponse () {}

	public override void ParseData(Dictionary<string, object> data)
	{
		LeaderDataResponse.MasterId = Parser.GetLong(data, "masterId");
		LeaderDataResponse.MaxLevel = Parser.GetInt(data, "maxLevel");
		LeaderDataResponse.Level = Parser.GetInt(data, "level");
		LeaderDataResponse.Rarity = Parser.GetEnum<RarityType>(data, "rarity");
		// The server key is "currentSkinId", but the value is stored as SkinId.
		LeaderDataResponse.SkinId = Parser.GetLong(data, "currentSkinId");
		LeaderDataResponse.SkinStats = Parser.GetListModel<EquipStat>(data, "skinStats");
		LeaderDataResponse.Equips = Parser.GetListModel<UserEquip>(data, "equips");
	}
}

/// <summary>
/// Plain field container filled only by LeaderResponse.ParseData; its two lists hold whatever
/// Parser.GetListModel returned.
/// </summary>
public class LeaderDataResponse
{
	public long MasterId;
	public int MaxLevel;
	public int Level;
	public RarityType Rarity;
	public long SkinId;
	public List<EquipStat> SkinStats;
	public List<UserEquip> Equips;
}

public class LeaderDataRequest
{
	public LeaderDataRequest () {} 
	public long UserId { set; get; }
	
	public SummonFriendType SummonFriendType { set; get; }
	
	public MasterBattleType BattleType { set; get; }
}
