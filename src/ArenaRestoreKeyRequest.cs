/*
 * Sends the arena key recovery command with no parameters; the paired response type reads nothing
 * from the reply.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class ArenaRestoreKeyRequest : SocketRequest
{
	public override SubCmd GetCommand()
	{
        return SubCmd.ARENA_RECOVER_KEY;
	}
    
	public override Dictionary<string,object> GetParam()
    {
        return new Dictionary<string, object>();
    }
}

public class ArenaRestoreKeyResponse : ApiResponse
{
    public override void ParseData(Dictionary<string, object> data)
    {
		
    }
}
