/*
 * Shared machinery for server requests: the loading indicator, status dispatch for replies, and
 * retry after network failure. Subclasses implement Request and call ProcessResponse on a reply,
 * or ProcessRetry or AutoRetry on failure. A reply is ignored if the app's session id changed
 * after the request was built. Failed requests from all instances collect in one static queue
 * behind a single retry popup, and confirming the popup replays all of them. Status errors go to a
 * replaceable handler, which checks per-code overrides first and otherwise shows a message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.common;

public abstract class BaseRequest
{
	/// <summary>
	/// Captured at construction and compared with the current SystemUtil.SessionId. Replies that
	/// arrive after the session changed are ignored entirely, including hiding the loading
	/// indicator.
	/// </summary>
	private readonly int _sessionId;

	/// <summary>
	/// Receives the status code, the localized message and the caller's onError. It defaults to
	/// OnStatusErrorDefault. Replacing it through OverrideOnStatusError also bypasses the per-code
	/// overrides, because only the default handler checks them.
	/// </summary>
	private Action<StatusCode, string, Action<StatusCode>> _onStatusError;

	/// <summary>
	/// Set by ShowLoading and run by HideLoading through ActionUtil.ExecuteOnce.
	/// </summary>
	private Action _hideLoading;

	/// <summary>
	/// Static: any request sets it on entering ProcessRetry, and any request clears it on
	/// processing a reply. It therefore reflects the most recent such event across all requests.
	/// </summary>
	private static bool _isInRetry;

	protected int RequestId;

	/// <summary>
	/// When non-empty, ApiRequest parses this string instead of posting to the server.
	/// </summary>
	protected string CheatResponseJson;

	protected BaseRequest()
	{
		_sessionId = SystemUtil.SessionId;
		_onStatusError = OnStatusErrorDefault;
		RequestId = RealtimeHelper.GenMsgId(0);
	}

	private readonly Dictionary<StatusCode, Action<StatusCode>> _overrideStatusDict = new Dictionary<StatusCode, Action<StatusCode>>();

	private static readonly Queue<Action> QueueRetry = new Queue<Action>();
	/// <summary>
	/// False while the shared retry popup is open. Failures during that time only join the queue.
	/// </summary>
	private static bool _allowShowRetry = true;

	public static bool IsShowingRetryPopup
	{
		get { return !_allowShowRetry; }
	}

	public abstract void Request<T>(Action<T> onSuccess, Action<StatusCode> onError = null) where T : ApiResponse, new();

	public static bool DisableLoadingAll { get; set; }

	protected bool DisableLoading { get; set; }

	protected bool DisableRetry { get; set; }

	protected bool DisableMessageError { get; set; }

	public static bool IsInRetry
	{
		get { return _isInRetry; }
	}

	public void OverrideRequestId(int requestId)
	{
		RequestId = requestId;
	}

	public void OverrideStatus(StatusCode code, Action<StatusCode> action)
	{
		_overrideStatusDict[code] = action;
	}

	/// <summary>
	/// An override replaces both the message and onClose. The caller's onError is not called for
	/// that code unless the override calls it.
	/// </summary>
	private void OnStatusErrorDefault(StatusCode code, string message, Action<StatusCode> onClose)
	{
		if (_overrideStatusDict.ContainsKey(code))
		{
			Action<StatusCode> action = _overrideStatusDict[code];
			action.Invoke(code);
		}
		else
		{
			RequestHelper.ShowMessageWithStatusCode(code, delegate
			{
				if (onClose != null)
				{
					onClose(code);
				}
			});
		}
	}

	protected void ShowRetryPopup(string message, Action onRetry)
	{
		ShowRetryPopup(string.Empty, message, onRetry);
	}

	protected void ShowRetryPopup(string title, string message, Action onRetry)
	{
		RequestHelper.ShowRetryPopup(title, message, onRetry);
	}

	protected void ShowLoading(bool isRetry = false)
	{
		// isRetry forces the indicator for requests that set DisableLoading, but DisableLoadingAll
		// still suppresses it.
		if (!DisableLoadingAll && (isRetry || !DisableLoading))
		{
			long loadingId = RequestHelper.ShowLoading();
			_hideLoading = delegate { HideLoadingInternal(loadingId); };
		}
		
	}

	protected void HideLoading()
	{
		ActionUtil.ExecuteOnce(ref _hideLoading);
	}

	private void HideLoadingInternal(long loadingId)
	{
		RequestHelper.HideLoading(loadingId);
	}

	protected void ProcessResponse<T>(string json, Action<T> onSuccess, Action<StatusCode> onError) where T : ApiResponse, new()
	{
		// Any reply ends the retry state, even one that later fails to parse.
		_isInRetry = false;
		bool isEmptyResponse = string.IsNullOrEmpty(json);
		if(isEmptyResponse) Debug.Log(string.Format("Response empty {0} {1}", GetType(), typeof(T)));
		RequestHelper.ParseJson<T>(json, delegate(T response)
		{
			// When the session has changed, nothing below runs, not even onError.
			bool validSessionId = IsValidSessionId();
			if (validSessionId)
			{
				HideLoading();
				// An empty reply hides the loading indicator but calls neither onSuccess nor
				// onError.
				if (!isEmptyResponse)
				{
					if (response.IsSuccess())
					{
						if (onSuccess != null)
						{
							onSuccess(response);
						}
					}
					else if (response.IsBanAccount())
					{
						Service<MaintenanceService>.Instance.CheckBanAccount(true);
					}
					else if (response.IsMaintenance())
					{
						Service<MaintenanceService>.Instance.ShowMaintenance();
					}
					else if (response.IsForceUpdate())
					{
						ShowForceUpdate();
					}
					else 
					{
						// With DisableMessageError set, the caller gets the code silently through
						// onError. StatusCode.NULL is logged to analytics with the raw JSON and
						// passed straight to onError. Every other code goes to _onStatusError.
						StatusCode status = (StatusCode) response.Status;
						string message =  ApiTranslator.TranslateStatus(response.Status);
						if (DisableMessageError)
						{
							ActionUtil.Execute(onError, status);
						}
						else if (status == StatusCode.NULL)
						{
							string logMessage = string.Format("Status code 0: Request: {0}, Response: {1}, Json: {2}", 
							    GetType(), typeof(T), json);
							GoogleAnalyticHelper.Instance.LogException(logMessage);
							ActionUtil.Execute(onError, status);
						}
						else 
						{
							_onStatusError(status, message, onError);
						}

						// After any of these error statuses, a running tutorial is marked
						// finished, except when the request is a CheckHomeRequest.
						if (GetType() != typeof(CheckHomeRequest))
						{
							bool onTutorialRunning = Service<TutorialService>.Instance.IsRunningTutorial();
							if (onTutorialRunning)
							{
								Service<TutorialService>.Instance.SetFinishCurrentTutorial();
							}
						}
					}
				}
			}
		}, delegate
		{
			// When parsing fails, the indicator is hidden and the error logged, but neither
			// callback runs, so the caller is not notified.
			bool validSessionId = IsValidSessionId();
			if (validSessionId)
			{
				HideLoading();
				Debug.LogError(string.Format("Invalid api response\n{0}", typeof(T)));
			}
		});
	}

	private bool IsValidSessionId()
	{
		return _sessionId == SystemUtil.SessionId;
	}

	/// <summary>
	/// Parses a reply only for its side effects, such as cache updates and ParseData, with no
	/// callbacks and no status handling.
	/// </summary>
	protected void ProcessResponse<T>(string json) where T : ApiResponse, new()
	{
		RequestHelper.ParseJson<T>(json, null, null);
	}

	private void ShowForceUpdate()
	{
		Service<MaintenanceService>.Instance.GetSetting(() =>
		{
			RequestHelper.ShowUpdateAppPopup(
				Service<MasterSettingService>.Instance.GetUpdateAppTitle(),
				Service<MasterSettingService>.Instance.GetUpdateAppMessage(),
				Service<MasterSettingService>.Instance.GetUpdateAppActionSchema(),
				true,
				null
			);
		});
	}

	/// <summary>
	/// Error codes come from ApiHelper. Code 31, the timeout, is also logged to analytics before
	/// the delayed handling starts.
	/// </summary>
	protected void ProcessRetry(int error, Action onRetry, Action<StatusCode> onError)
	{
		_isInRetry = true;
		if (WebViewElement.Instance != null)
		{
			WebViewElement.Instance.Close();
		}
		EventNotifier<TutorialEvent>.Instance.Notify(TutorialEventType.OnNetworkError);
		if (error == 31)
		{
			string timeoutLogMessage = string.Format("Request timeout: {0}", GetType());
			GoogleAnalyticHelper.Instance.LogException(timeoutLogMessage);
		}

		// The loading indicator stays up during the delay. After it, DisableRetry turns the
		// failure into a NULL status error carrying the retry message; otherwise the retry joins
		// the shared queue.
		Delay(GameDefine.DELAY_RETRY_NETWORK, delegate
		{
			HideLoading();
			if (DisableRetry)
			{
				_onStatusError(StatusCode.NULL, GetRetryMessage(error), onError);
			}
			else
			{
				EnqueueRetry(onRetry, error);
			}
		});
	}

	/// <summary>
	/// Immediate single replay used by ApiRequest's one-time auto retry: no delay, no popup, no
	/// tutorial event and no retry flag. The reposted request does not call ShowLoading again.
	/// </summary>
	protected void AutoRetry(int error, Action onRetry, Action<StatusCode> onError)
	{
		HideLoading();
		if (DisableRetry)
		{
			_onStatusError(StatusCode.NULL, GetRetryMessage(error), onError);
		}
		else if (onRetry != null)
		{
			onRetry();
		}
	}

	protected void ProcessKickOut()
	{
		HideLoading();
	}

	protected void ProcessTokenTimeout()
	{
		HideLoading();
		if (!RealtimeHelper.AlreadyShowResetPopup)
		{
			Service<ApiRealtimeClient>.Instance.Block();
			Service<BattleRealtimeClient>.Instance.Block();
			Service<ChatRealtimeClient>.Instance.Block();
			RealtimeHelper.ResetByTokenTimeout();
		}
	}

	/// <summary>
	/// Returns Japanese text when the current language is Japanese and English otherwise. Code 31
	/// gets the timeout wording; any other code gets the general network wording.
	/// </summary>
	private string GetRetryMessage(int error)
	{
		if (error == 31)
		{
			return IsJpLanguage() ? "サーバーからの応答がありません。" : "Network timeout, please retry again!";
		}
		
		return IsJpLanguage() ? 
			"ネットワークエラーです。しばらくたってから\n再度お試しください。" : 
			"Network error, please retry again!";
	}

	private bool IsJpLanguage()
	{
		return Localize.GetCurrentLangue() == Language.Japanese;
	}

	/// <summary>
	/// Only a failure that arrives while no retry popup and no reset popup is showing opens the
	/// popup; other failures just queue. If a reset popup blocks it, the retry stays queued until a
	/// later popup is confirmed.
	/// </summary>
	private void EnqueueRetry(Action retry, int error)
	{
		QueueRetry.Enqueue(retry);
		if (_allowShowRetry && !RealtimeHelper.AlreadyShowResetPopup)
		{
			_allowShowRetry = false;
			ShowRetryPopup(GetRetryMessage(error), delegate
			{
				_allowShowRetry = true;
				// The queue is drained into a list before replaying, so only requests queued when
				// the popup closed run here. Anything enqueued during the replay waits for the
				// next popup.
				List<Action> actions = new List<Action>();
				while (QueueRetry.Count > 0)
				{
					Action action = QueueRetry.Dequeue();
					actions.Add(action);
				}

				foreach (Action action in actions)
				{
					action();
				}
			});
		}
	}

	/// <summary>
	/// Convenience overload that parses into EmptyApiResponse and drops the response object.
	/// </summary>
	public void Request(Action onSuccess = null, Action<StatusCode> onError = null)
	{
		Request<EmptyApiResponse>(delegate { if (onSuccess != null) onSuccess(); }, onError);
	}

	public void OverrideOnStatusError(Action<StatusCode, string, Action<StatusCode>> onStatusError)
	{
		_onStatusError = onStatusError;
	}

	public void SetDisableLoading(bool disableLoading)
	{
		DisableLoading = disableLoading;
	}

	public void SetDisableMessageError(bool disableMessageError)
	{
		DisableMessageError = disableMessageError;
	}

	private void Delay(float delay, Action action)
	{
		Runner.Delay(delay, true, action);
	}

	/// <summary>
	/// The canned reply is built here and stored as a string, so changes made to the builder
	/// afterwards are not seen.
	/// </summary>
	public void UsingResponse(ResponseBuilder responseBuilder)
	{
		CheatResponseJson = responseBuilder.BuildResponse();
	}

	public void UsingResponse(string json)
	{
		CheatResponseJson = json;
	}
}
