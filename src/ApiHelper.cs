/*
 * Sends a parameter dictionary to a URL as a JSON POST through UniRx's ObservableWWW and gives up
 * after ApiTimeout seconds. Each failure is reduced to an integer code for onError: 31 when the
 * timeout fired and 30 for any other error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MiniJSON;
using UniRx;

public static class ApiHelper
{
	public const int ApiTimeout = 120;

	public static void Post(string url, Dictionary<string, object> param, Dictionary<string, string> header, Action<string> onSuccess, Action<int> onError)
	{
		string json = Json.Serialize(param);
		byte[] data = Encoding.ASCII.GetBytes(json.ToCharArray());
		ObservableWWW.Post(url, data, header, null)
			.Timeout(TimeSpan.FromSeconds(ApiTimeout))
			.Subscribe(onSuccess, ex =>
			{
				if (ex is TimeoutException)
				{
					onError.Invoke(31);
				}
				else
				{
					onError.Invoke(30);
				}
			});
	}
}
