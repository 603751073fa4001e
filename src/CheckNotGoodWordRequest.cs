/*
 * Asks the server whether a chat message is acceptable and reads back isGoodWord, which defaults
 * to false.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class CheckNotGoodWordRequest : SocketRequest
{
	public string Message { get; set; } 

	public override Dictionary<string, object> GetParam()
	{
		var param = new Dictionary<string, object>();
		// Unlike the other keys in these requests, this key is capitalised as Message.
		param.Add("Message", Message);
		return param;
	}

	public override SubCmd GetCommand()
	{
		return SubCmd.CHAT_CHECK_NOT_GOOD_WORD;
	}
}

public class CheckNotGoodWordRespone : ApiResponse
{
	public bool isGoodWord { get; set; }

	public override void ParseData(Dictionary<string, object> data)
	{
		isGoodWord = Parser.GetBool (data, "isGoodWord", false);
	}
}
