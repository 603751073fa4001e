/*
 * Holds two dungeon point cheats. The first sends commonPoint on its own, and the second sends an
 * event point for the single dungeon named by masterDungeonId. Each request sends its values under
 * keys that match the property names.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class CheatDungeonCommonPoint : SocketRequest
{
	public long commonPoint { get; set; }

	public override SubCmd GetCommand()
    {
        return SubCmd.CHEAT_USER_DUNGEON_COMMON_POINT;
    }

	public override Dictionary<string,object> GetParam()
	{
		var param = new Dictionary<string, object>();
        param.Add("commonPoint", this.commonPoint);
		return param;
	}
}


public class CheatDungeonEventPoint : SocketRequest
{
	public long masterDungeonId { get; set; }
	public long eventPoint { get; set; }

	public override SubCmd GetCommand()
    {
        return SubCmd.CHEAT_USER_DUNGEON_EVENT_POINT;
    }

	public override Dictionary<string,object> GetParam()
	{
		var param = new Dictionary<string, object>();
        param.Add("masterDungeonId", this.masterDungeonId);
		param.Add ("eventPoint", this.eventPoint);
		return param;
	}
}
