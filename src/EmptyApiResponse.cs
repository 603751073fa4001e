/*
 * Reply type whose body is ignored, while ApiResponse still applies the envelope, context and
 * money handling.
 */
using System.Collections.Generic;

public class EmptyApiResponse : ApiResponse
{
	public override void ParseData(Dictionary<string, object> data)
	{
		// Do nothing.
	}
}
