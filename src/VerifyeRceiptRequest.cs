/*
 * Post-login request that sends a receipt, a transaction id and the current diamond count to the
 * iOS verify endpoint, with current_diamond sent under the key currentRuby.
 */
using System.Collections.Generic;

public class VerifyeRceiptRequest : AfterLoginRequest
{
	public string receipt{ get; set; }

	public string transaction_id{ get; set;}

	public int current_diamond{ get; set;}

	public override string GetUrl()
	{
		return ApiSetting.GetApiVerifyIos();
	}

	public override Dictionary<string, object> GetParam()
	{
		return new Dictionary<string, object>
		{
			{ "receipt", receipt },
			{ "transactionId", transaction_id },
			{ "currentRuby", current_diamond },
		};
	}
}
