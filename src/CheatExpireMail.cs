/*
 * Sends the expire-mail cheat for the mail identified by UserMailId, with ExpireSeconds as the
 * second parameter.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class CheatExpireMail : SocketRequest
{
	public long UserMailId { get; set; }
	public long ExpireSeconds { get; set; }

	public override Dictionary<string,object> GetParam()
	{
		var param = new Dictionary<string, object>();
		param.Add("userMailId",this.UserMailId);
		param.Add ("expireSeconds", this.ExpireSeconds);
		return param;
	}

	public override SubCmd GetCommand()
	{
		return SubCmd.CHEAT_EXPIRE_MAIL;
	}
}
