/*
 * Static UI helpers used around network requests: message, retry, confirm and update-app popups,
 * plus a counted loading indicator. Popups are shown through SimpleLayer.Instance and are skipped
 * without error when it is null, and the message and update popups first send PauseLoading so the
 * loading screen pauses. ShowLoading and HideLoading share the LoadingIds set: each ShowLoading
 * adds a fresh id, and the spinner stays up until every issued id has been hidden. Reset empties
 * the set but does not refresh the spinner.
 */
using System;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public static class RequestHelper
{
	/// <summary>
	/// Reset does not touch this counter, so ids issued after a reset never repeat earlier ones.
	/// </summary>
	private static long _idCounter = 0L;
	private static readonly HashSet<long> LoadingIds = new HashSet<long>();

	private static long NewId() {
		_idCounter++;
		return _idCounter;
	}

	public static void Reset() {
		LoadingIds.Clear();
	}

	/// <summary>
	/// True only when the uFrame kernel instance exists and has finished loading;
	/// ShowUpdateAppPopup uses this to pick the kernel popup over SimpleLayer.
	/// </summary>
	public static bool IsuFrameKernelExist ()
	{
		return (uFrameKernel.Instance != null && uFrameKernel.IsKernelLoaded);
	}

	public static void ShowRetryPopup(string title, string message, Action onOk)
	{
		ShowMessage(title, message, GetRetryButtonText(), onOk);
	}

	/// <summary>
	/// Uses a fixed Japanese label when the current language is Japanese and the fixed text RETRY
	/// otherwise, rather than a Localize key like the OK and YES/NO buttons.
	/// </summary>
	private static string GetRetryButtonText()
	{
		return IsJpLanguage()? "再接続" : "RETRY";
	}

	private static bool IsJpLanguage()
	{
		return (Localize.GetCurrentLangue() == Language.Japanese);
	}

	public static void ShowMessage(string message, Action onOk = null)
	{
		ShowMessage(message, TextAlign.Mid, onOk);
	}

	public static void ShowMessage(string title, string message, Action onOk)
	{
		ShowMessage(title, message, Localize.Get("OK_BUTTON"), onOk, TextAlign.Mid);
	}

	public static void ShowMessage(string message, TextAlign textAlign, Action onOk)
	{
		ShowMessage(string.Empty, message, Localize.Get("OK_BUTTON"), onOk, textAlign);
	}

	/// <summary>
	/// Every ShowMessage overload ends here; the shorter overloads pass an empty title and the
	/// localized OK_BUTTON text. Without SimpleLayer no popup appears and onOk is never invoked.
	/// </summary>
	public static void ShowMessage(string title, string message, string buttonText, Action onOk, TextAlign textAlign = TextAlign.Mid)
	{
		EventNotifier<LoadingScreenEvent>.Instance.Notify("PauseLoading");
		if (SimpleLayer.Instance != null)
		{
			SimpleLayer.Instance.NotifyPopup.Show(title, message, textAlign, buttonText, onOk);
		}
	}

	public static void ShowMessageWithStatusCode(StatusCode code, Action onOk = null)
	{
		// The code is cast to short and shown as a separate bracketed label next to the translated
		// message; for example, a code with value 12 shows a label containing 12.
		ShowMessageWithStatusCode(ApiTranslator.TranslateStatus(code), GetTextStatusCode((short)code), Localize.Get("OK_BUTTON"), onOk);
	}

	private static string GetTextStatusCode(int code)
	{
		return string.Format("[エラーコード:{0}]", code);
	}

	private static void ShowMessageWithStatusCode(string message, string statusCode, string buttonText, Action onOk)
	{
		EventNotifier<LoadingScreenEvent>.Instance.Notify("PauseLoading");
		if (SimpleLayer.Instance != null)
		{
			SimpleLayer.Instance.NotifyPopup.Show(string.Empty, message, statusCode, buttonText, onOk);
		}
	}

	/// <summary>
	/// Creates a fresh T, lets it parse the json and, on success, passes that same instance to
	/// onSuccess; onError goes to the response's parser unchanged.
	/// </summary>
	public static void ParseJson<T>(string json, Action<T> onSuccess, Action onError = null) where T : ApiResponse, new()
	{
		var response = new T();
		response.ParseJson(json, delegate {
			ActionUtil.Execute(onSuccess, response);
		}, onError);
	}

	public static void Confirm(string content, Action onYes, Action onNo = null)
	{
		Confirm(content, TextAlign.Mid, onYes, onNo);
	}

	public static void Confirm(string content, TextAlign textAlign, Action onYes, Action onNo = null)
	{
		Confirm(content, Localize.Get("YES_BUTTON"), Localize.Get("NO_BUTTON"), onYes, onNo, textAlign);
	}

	private static void Confirm(string content, string textYes, string textNo, Action onYes, Action onNo = null, TextAlign textAlign = TextAlign.Mid)
	{
		Confirm(string.Empty, content, textYes, textNo, onYes, onNo, textAlign);
	}

	/// <summary>
	/// Unlike the message popups, this sends no PauseLoading; when SimpleLayer is missing, onNo
	/// runs instead, so the caller still gets an answer.
	/// </summary>
	public static void Confirm(string title, string content, string textYes, string textNo, Action onYes, Action onNo = null, TextAlign textAlign = TextAlign.Mid)
	{
		if (SimpleLayer.Instance != null)
		{
			SimpleLayer.Instance.ConfirmPopup.Show(title, content, textAlign, onYes, onNo);
		}
		else
		{
			ActionUtil.Execute(onNo);
		}
	}

	/// <summary>
	/// Prefers the uFrame kernel: it publishes an OpenPopupCommand that fills the view model with
	/// these values when it is created and disallows back navigation. Otherwise it falls back to
	/// SimpleLayer. EventSystemManager is force-unlocked afterwards in every case, even when
	/// neither popup could be shown.
	/// </summary>
	public static void ShowUpdateAppPopup(string title, string message, string actionSchema, bool isForceUpdate, Action onClose)
	{
		EventNotifier<LoadingScreenEvent>.Instance.Notify("PauseLoading");
		if (IsuFrameKernelExist())
		{
			uFrameKernel.Instance.Publish(new OpenPopupCommand
				{
					ContentType = typeof(UpdateAppPopupViewModel),
					OnCreatedViewModel = (model) => {
						var updateAppPopup = (UpdateAppPopupViewModel)model;
						updateAppPopup.Title = title;
						updateAppPopup.Message = message;
						updateAppPopup.ActionSchema = actionSchema;
						updateAppPopup.ForceUpdate = isForceUpdate;
						updateAppPopup.OnClose = onClose;
					},
					AllowBack = false
				});
		}
		else if (SimpleLayer.Instance != null)
		{
			SimpleLayer.Instance.UpdateAppPopup.Show(title, message, actionSchema, isForceUpdate, onClose);
		}
		EventSystemManager.Instance.ForceUnlock();
	}

	/// <summary>
	/// Returns the id the caller must later pass to HideLoading; with a fresh counter, two
	/// overlapping requests get ids 1 and 2, and hiding 1 keeps the spinner up until 2 is also
	/// hidden.
	/// </summary>
	public static long ShowLoading()
	{
		var loadingId = NewId();
		LoadingIds.Add(loadingId);
		UpdateLoading();
		return loadingId;
	}

	public static void HideLoading(long loadingId)
	{
		// Removing an id that is unknown or already hidden leaves the set unchanged.
		LoadingIds.Remove(loadingId);
		UpdateLoading();
	}

	/// <summary>
	/// Shows the spinner while any id is outstanding and hides it once none remain; without
	/// SimpleLayer it does nothing, but the ids stay tracked for later calls.
	/// </summary>
	static void UpdateLoading()
	{
		if (SimpleLayer.Instance != null)
		{
			if (LoadingIds.Count > 0)
			{
				SimpleLayer.Instance.Loading.Show();
			}
			else
			{
				SimpleLayer.Instance.Loading.Hide();
			}
		}
	}

}
