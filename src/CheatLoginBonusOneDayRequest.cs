/*
 * Sends the one-day login bonus cheat command with no parameters.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class CheatLoginBonusOneDayRequest : SocketRequest
{
	public override Dictionary<string,object> GetParam()
	{
		var param = new Dictionary<string, object>();
		return param;
	}

	public override SubCmd GetCommand()
	{
		return SubCmd.CHEAT_LOGIN_BONUS_ONE_DAY;
	}
}
