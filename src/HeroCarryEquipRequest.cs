/// <summary>
/// Send via Socket
/// </summary>
using System.Collections.Generic;

public class HeroCarryEquipRequest : SocketRequest
{
	public HeroCarryEquipRequest() {}
	public long heroId { get; set; }
	public long equipId { get; set; }
	public int slotIndex { get; set; }

	/// <summary>
	/// Sends heroId, equipId and slotIndex under matching keys for HERO_CARRYING_EQUIPMENT; the
	/// current property values are copied into a new map on each call.
	/// </summary>
	public override Dictionary<string, object> GetParam()
	{
		var param = new Dictionary<string, object>
		            {{"heroId", heroId}, {"equipId", equipId}, {"slotIndex", slotIndex}};
		return param;
	}

	public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
	{
		return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_CARRYING_EQUIPMENT;
	}
}
