/*
 * Claims arena rewards with no parameters and reads back the grade and ranking reward package ids
 * plus a sub-grade, each with 0 as its default argument.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetRewardRequest:SocketRequest{
	public override SubCmd GetCommand()
	{
		return SubCmd.ARENA_GET_REWARD;
	}
	public override Dictionary<string, object> GetParam()
	{
		var param = new Dictionary<string, object>();
		return param;
	}
}
public class GetRewardResponse:ApiResponse{
    public long GradeRewardPackageId;
    public long RankingRewardPackageId;
    public long SubGrade;
    public override void ParseData (Dictionary<string, object> data)
	{
        GradeRewardPackageId = Parser.GetLong(data, "gradeReward", 0);
        RankingRewardPackageId = Parser.GetLong(data, "rankingReward", 0);
        SubGrade = Parser.GetLong(data, "subGrade", 0);
	}
}
