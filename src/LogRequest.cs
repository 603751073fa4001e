/*
 * Sends an arbitrary string under "data" with the CHEAT_LOG socket command; the text is passed on
 * as set, without checks.
 */
using System.Collections.Generic;


/// <summary>
/// Send via Socket
/// </summary>
public class LogRequest : SocketRequest
{
	public LogRequest () {}
	public string Data { get; set; }

	public override Dictionary<string, object> GetParam() {
		return new Dictionary<string, object> { { "data", Data } };
	}

	public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand(){
		return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_LOG;
	}
}
