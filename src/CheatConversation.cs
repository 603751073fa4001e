/*
 * Sends the delete-all-conversations cheat with whatever dictionary the caller assigned to Param,
 * which is null until it is set.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class CheatConversation : SocketRequest
{
	public Dictionary<string, object> Param { get; set; }

	public override SubCmd GetCommand()
	{
        return SubCmd.CHEAT_DELETE_ALL_CONVERSATION;
	}

	public override Dictionary<string,object> GetParam()
	{
		return this.Param;
	}
}
