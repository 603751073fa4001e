/*
 * Base for API requests whose header comes from HeaderHelper.BeforeLogin rather than ApiRequest's
 * empty default.
 */
using System.Collections.Generic;

public abstract class BeforeLoginRequest : ApiRequest
{
	protected BeforeLoginRequest()
		: base()
	{
	}

	public override Dictionary<string, string> GetHeader()
	{
		return HeaderHelper.BeforeLogin();
	}
}
