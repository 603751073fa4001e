/*
 * Builds the HERO_REMOVE_EQUIPMENT socket request with heroId and equipId under matching keys;
 * unlike the carry request it sends no slot index.
 */
using System.Collections.Generic;

public class HeroRemoveEquipRequest : SocketRequest
{
	public HeroRemoveEquipRequest() {}
	public long heroId { get; set; }
	public long equipId { get; set; }

	public override Dictionary<string, object> GetParam()
	{
		var param = new Dictionary<string, object>
		            {{"heroId", heroId}, {"equipId", equipId}};
		return param;
	}

	public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
	{
		return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_REMOVE_EQUIPMENT;
	}
}
