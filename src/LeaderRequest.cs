/*
 * Builds the HERO_SUMMON_SUPPORTER request from the fields of its LeaderDataRequest, which callers
 * fill before sending.
 */
using System.Collections.Generic;

public class LeaderRequest : SocketRequest
{
	public LeaderDataRequest LeaderDataRequest = new LeaderDataRequest();
	
	public LeaderRequest () {} 

	public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand(){
		return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_SUMMON_SUPPORTER;
	}

	public override Dictionary<string, object> GetParam() {
		// The supporter's user id goes under "supporterId", the summon type under "group" and the
		// battle type under "battleType".
		var param = new Dictionary<string, object> { 
			{ "supporterId", LeaderDataRequest.UserId },
			
			{ "group", LeaderDataRequest.SummonFriendType },
			{ "battleType", LeaderDataRequest.BattleType }
		};
		return param;
	}
}
