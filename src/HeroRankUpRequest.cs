/*
 * Builds the HERO_RANK_UP socket request, which needs only the hero id, sent under "heroId"; an
 * unset HeroId goes out as zero.
 */
using System.Collections.Generic;

public class HeroRankUpRequest: SocketRequest
{
	public HeroRankUpRequest () {} 
	public long HeroId { set; get; }

	public override Dictionary<string, object> GetParam() {
		var param = new Dictionary<string, object> { 
			{ "heroId", HeroId }
		};
		return param;
	}



	public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand(){
		return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_RANK_UP;
	}
}
