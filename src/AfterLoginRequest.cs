/*
 * Base for API requests that send HeaderHelper.AfterLogin headers instead of ApiRequest's empty
 * default.
 */
using System.Collections.Generic;

public abstract class AfterLoginRequest : ApiRequest
{
	protected AfterLoginRequest()
		: base()
	{
	}

	public override Dictionary<string, string> GetHeader()
	{
		return HeaderHelper.AfterLogin();
	}
}
