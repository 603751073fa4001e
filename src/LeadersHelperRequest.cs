/*
 * Asks for battle supporter candidates with HERO_GET_BATTLE_SUPPORTER and an empty parameter map.
 */
using System.Collections.Generic;


public class LeadersHelperRequest : SocketRequest
{
	public LeadersHelperRequest()
	{
		// Outside the Adventure tutorial the request runs without the loading display and without
		// retries; during that tutorial the inherited defaults stay.
		if (!Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Adventure))
		{
			DisableLoading = true;
			DisableRetry = true;
		}
	}

	public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
	{
		return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_GET_BATTLE_SUPPORTER;
	}

	public override Dictionary<string, object> GetParam()
	{
		return new Dictionary<string, object>();
	}
}
