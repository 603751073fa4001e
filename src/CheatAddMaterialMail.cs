/*
 * Sends the add-material-mail cheat command with an empty parameter dictionary.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class CheatAddMaterialMail : SocketRequest
{
	
	public override Dictionary<string,object> GetParam()
	{
		var param = new Dictionary<string, object>();
		return param;
	}

	public override SubCmd GetCommand()
	{
		return SubCmd.CHEAT_ADD_MATERIAL_MAIL;
	}
}
