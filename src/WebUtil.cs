/*
 * Runs web requests as coroutines on a RunController instance, each guarded by a LoadTimeout
 * delay. The Runner from Delay fires the timeout action unless the coroutine stops it when the
 * request finishes. The timeout reports an error and disposes of the request, and the timeout flag
 * stops the coroutine from reporting a second time. Other helpers pull asset bundles, audio clips
 * and textures out of finished requests.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

public static class WebUtil
{
	public const int LoadTimeout = 5;

	public static void GetWwwRequest(string uri, Action<WWW> onSuccess, Action<string> onError)
	{
		AutoCreateInstance<RunController>.Instance.StartCoroutine(GetWwwRequestCo(uri, onSuccess, onError));
	}

	private static IEnumerator GetWwwRequestCo(string uri, Action<WWW> onSuccess, Action<string> onError)
	{
		var request = new WWW(uri);

		bool timeout = false;
		// On timeout, the flag is set before the error callback so that the resumed coroutine
		// skips its own reporting.
		Runner runner = Delay(LoadTimeout, () =>
		{
			string error = "Load timeout: " + uri;
			Debug.Log(error);
			timeout = true;
			request.Dispose();
			ActionUtil.Execute(onError, error);
		});

		yield return request;

		// Stopping the runner first keeps the timeout from firing after the request has completed.
		runner.Stop();
		if (!timeout)
		{
			if (string.IsNullOrEmpty(request.error))
			{
				ActionUtil.Execute(onSuccess, request);
			}
			else
			{
				ActionUtil.Execute(onError, "Request error: " + uri);
			}
		}
		request.Dispose();
	}

	public static void GetUnityWebRequest(UnityWebRequestType requestType, string uri, Action<UnityWebRequest> onSuccess, Action<string> onError)
	{
		AutoCreateInstance<RunController>.Instance.StartCoroutine(GetUnityWebRequestCo(requestType, uri, onSuccess, onError));
	}

	private static IEnumerator GetUnityWebRequestCo(UnityWebRequestType requestType, string uri, Action<UnityWebRequest> onSuccess, Action<string> onError)
	{
		UnityWebRequest request;
		if (requestType == UnityWebRequestType.AssetBundle)
		{
			// A CRC of 0 asks Unity to skip the checksum check on the bundle.
			request = UnityWebRequest.GetAssetBundle(uri, 0);
		}
		else if (requestType == UnityWebRequestType.AudioClip)
		{
			// Audio is always decoded as MPEG.
			request = UnityWebRequest.GetAudioClip(uri, AudioType.MPEG);
		}
		else if (requestType == UnityWebRequestType.Texture)
		{
			request = UnityWebRequest.GetTexture(uri);
		}
		else
		{
			request = UnityWebRequest.Get(uri);
		}

		bool timeout = false;
		Runner runner = Delay(LoadTimeout, () =>
		{
			string error = "Load timeout: " + uri;
			Debug.Log(error);
			timeout = true;
			// Because request is passed by ref, the captured variable itself becomes null, so the
			// final dispose call finds nothing left to dispose.
			DisposeUnityWebRequest(ref request);
			ActionUtil.Execute(onError, error);
		});

		yield return request.Send();

		runner.Stop();
		if (!timeout)
		{
			if (!request.isError)
			{
				ActionUtil.Execute(onSuccess, request);
			}
			else
			{
				ActionUtil.Execute(onError, "Request error: " + uri);
			}
		}
		DisposeUnityWebRequest(ref request);
	}


	private static void DisposeUnityWebRequest(ref UnityWebRequest request)
	{
		if (request != null)
		{
			request.Dispose();
			request = null;
		}
	}

	/// <summary>
	/// Returns null instead of throwing when the bundle cannot be read.
	/// </summary>
	public static AssetBundle GetAssetBundle(WWW request)
	{
		AssetBundle result = null;
		try
		{
			result = request.assetBundle;
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// As with WWW, any failure while extracting the bundle comes back as null.
	/// </summary>
	public static AssetBundle GetAssetBundle(UnityWebRequest request)
	{
		AssetBundle result = null;
		try
		{
			result = DownloadHandlerAssetBundle.GetContent(request);
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Unlike the bundle helpers, this one and GetTexture let exceptions from the download handler
	/// propagate.
	/// </summary>
	public static AudioClip GetAudioClip(UnityWebRequest request)
	{
		return DownloadHandlerAudioClip.GetContent(request);
	}

	public static Texture GetTexture(UnityWebRequest request)
	{
		return DownloadHandlerTexture.GetContent(request);
	}

	public static Runner Delay(float time, System.Action action)
	{
		return Runner.Delay(time, true, action);
	}
}
