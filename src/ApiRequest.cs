/*
 * Builds an HTTP post from the URL, parameters and header that subclasses supply, and hands the
 * reply or failure to BaseRequest's shared response and retry handling. A canned response set
 * through UsingResponse is parsed instead, and no network call is made.
 */
using System;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;

public abstract class ApiRequest : BaseRequest
{
	private bool _autoRetryOneTime;

	protected ApiRequest()
		: base()
	{
	}

	public void AutoRetryOneTime()
	{
		_autoRetryOneTime = true;
	}

	public virtual string GetUrl()
	{
		return string.Empty;
	}

	public virtual Dictionary<string, object> GetParam()
	{
		return new Dictionary<string, object>();
	}

	public virtual Dictionary<string, string> GetHeader()
	{
		return new Dictionary<string, string>();
	}

	public override void Request<T>(Action<T> onSuccess, Action<StatusCode> onError = null)
	{
		ShowLoading();
		if (!string.IsNullOrEmpty(CheatResponseJson))
		{
			ProcessResponse(CheatResponseJson, onSuccess, onError);
		}
		else
		{
			string url = GetUrl();
			Dictionary<string, object> param = GetParam();
			Dictionary<string, string> header = GetHeader();
			Action request = null;
			// The delegate refers to itself so the retry handlers can replay the same post with
			// the URL, parameters and header captured once, without rebuilding them.
			request = delegate
			{
				ApiHelper.Post(url, param, header, delegate(string json)
				{
					ProcessResponse(json, onSuccess, onError);
				}, delegate(int error)
				{
					// The one-time auto retry is used up on the first failure and reposts at once
					// without a popup. Any later failure goes through the delayed ProcessRetry
					// flow.
					if (_autoRetryOneTime)
					{
						_autoRetryOneTime = false;
						AutoRetry(error, request, onError);
					}
					else
					{
						ProcessRetry(error, request, onError);
					}
				});
			};
			request.Invoke();
		}
	}
}
