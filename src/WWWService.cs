/*
 * Loads master resources from their local copies through HTTPRequestManager and downloads them
 * again when a copy is missing. Each FetchResource overload reports results either as WWW or as
 * UnityWebRequest. When the file is absent and canRetry is true, it has DownloadManager fetch the
 * file and then calls itself once more with canRetry false, so a second miss reports an error
 * instead of looping. The two WWWFetchResource coroutines instead download straight from the
 * resource URL with a retry count. Every running coroutine shares the static flags _guiError,
 * isFetchingResource and _retry.
 */
#define LOGGER_SYNC_FILE
using System;
using System.Collections;
using System.Collections.Generic;

public class WWWService
{
	public const int WAIT_MAX_FRAME = 5;

	/// <summary>
	/// Set while onErrorGUI runs, so another failing fetch neither raises a second error callback
	/// at the same time nor restarts, because the retry loops wait on it.
	/// </summary>
	private static bool _guiError;

	/// <summary>
	/// True while a download started by a coroutine is in flight; when it is false, the retry loop
	/// starts a new one.
	/// </summary>
	private static bool isFetchingResource = false;

	/// <summary>
	/// The retry loops keep going while this is true; a successful download clears it.
	/// </summary>
	private static bool _retry = false;

	public static void FetchResource(MasterResource dlResource, Action<long, UnityEngine.WWW> onComplete, Action<long, Error, string> onError, bool canRetry = true)
	{
		if (dlResource == null)
		{
			// Reported with id 0 because there is no resource to take an id from.
			onError(0, Error.INVALID_DATA, "Resource is null");
			return;
		}
		// A present local file is loaded from disk rather than over the network.
		if (PathHelper.MasterResourceExists(dlResource))
		{
			var filePath = PathHelper.GetResourcePath(dlResource);
			filePath = PathHelper.WWWPath(filePath);
			HTTPRequestManager.Instance.FetchResource(dlResource.Id, filePath, dlResource.FileName, string.Empty, onComplete, onError, null);
		}
		else if (canRetry)
		{
			ReDownloadResourceOnErrorWWW(dlResource, onComplete, onError);
		}
		else
		{
			// Reached only when the file is still missing after a re-download. Besides the error
			// callback, an exception naming the file is logged.
			onError(0, Error.INVALID_DATA, "Resource is null");
			Exception ex = new Exception("file path not found : " + dlResource.FileName);
			UnityEngine.Debug.LogException(ex);
		}
	}

	public static void FetchResource(MasterResource dlResource, Action<long, UnityEngine.Networking.UnityWebRequest> onComplete, Action<long, Error, string> onError, bool isAssetBundle = true, bool canRetry = true)
	{
		if (dlResource == null)
		{
			onError(0, Error.INVALID_DATA, "Resource is null");
			return;
		}
		if (PathHelper.MasterResourceExists(dlResource))
		{
			var filePath = PathHelper.GetResourcePath(dlResource);
			filePath = PathHelper.WWWPath(filePath);
			HTTPRequestManager.Instance.FetchResource(dlResource.Id, filePath, dlResource.FileName, string.Empty, onComplete, onError);
		}
		else if (canRetry)
		{
			ReDownloadResourceOnErrorUnityWebRequest(dlResource, onComplete, onError);
		}
		else
		{
			onError(0, Error.INVALID_DATA, "Resource is null");
			Exception ex = new Exception("file path not found : " + dlResource.FileName);
			UnityEngine.Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Chooses the asset-bundle or the plain resource folder by the flag. There is no re-download
	/// here, and results carry id 0.
	/// </summary>
	public static void FetchLocalResource(string fileName, Action<long, UnityEngine.WWW> onComplete, Action<long, Error, string> onErrorGUI, bool isAssetBundle = true)
	{
		var filePath = isAssetBundle ? PathHelper.GetLocalAssetBundlePath(fileName) : PathHelper.GetLocalResourcePath(fileName);
		filePath = PathHelper.WWWPath(filePath);
		HTTPRequestManager.Instance.FetchResource(0, filePath, fileName, string.Empty, onComplete, onErrorGUI);
	}

	public static void FetchLocalResource(string fileName, Action<long, UnityEngine.Networking.UnityWebRequest> onComplete, Action<long, Error, string> onErrorGUI, bool isAssetBundle = true)
	{
		var filePath = isAssetBundle ? PathHelper.GetLocalAssetBundlePath(fileName) : PathHelper.GetLocalResourcePath(fileName);
		filePath = PathHelper.WWWPath(filePath);
		HTTPRequestManager.Instance.FetchResource(0, filePath, fileName, string.Empty, onComplete, onErrorGUI);
	}

	private static void ReDownloadResourceOnErrorWWW(MasterResource dlResource, Action<long, UnityEngine.WWW> onComplete, Action<long, Error, string> onErrorGUI)
	{
		var dlInfo = new DownloadInfo()
		{
			Id = dlResource.Id.ToString(),
			Url = ApiSetting.GetResourceUrl(dlResource.ResourceUrl),
			Filename = dlResource.FileName,
			Checksum = dlResource.Checksum,
		};
		// Once the download finishes, the fetch runs again with canRetry false, so each call
		// triggers at most one re-download.
		DownloadManager.Instance.Download(dlInfo, () =>
		{
			FetchResource(dlResource, onComplete, onErrorGUI, false);
		});
	}

	private static void ReDownloadResourceOnErrorUnityWebRequest(MasterResource dlResource, Action<long, UnityEngine.Networking.UnityWebRequest> onComplete, Action<long, Error, string> onErrorGUI)
	{
		var dlInfo = new DownloadInfo()
		{
			Id = dlResource.Id.ToString(),
			Url = ApiSetting.GetResourceUrl(dlResource.ResourceUrl),
			Filename = dlResource.FileName,
			Checksum = dlResource.Checksum,
		};
		DownloadManager.Instance.Download(dlInfo, () =>
		{
			// True fills isAssetBundle so that false lands on canRetry. Passing false alone would
			// set isAssetBundle and leave canRetry true.
			FetchResource(dlResource, onComplete, onErrorGUI, true, false);
		});
	}

	/// <summary>
	/// Counts retries in countRetry. Errors 1 to 3 each increase it and request again; on the
	/// fourth consecutive failure the id joins errorList. Unless an error callback is already
	/// running, one new download starts for each listed id with the count reset, and onErrorGUI is
	/// then told.
	/// </summary>
	static IEnumerator WWWFetchResource(MasterResource dlResource, Action<long, UnityEngine.WWW> onComplete, Action<long, Error, string> onErrorGUI)
	{
		Logger.SyncDebug("Miss Resource: [{0}] [{1}]", dlResource.Id, dlResource.FileName, string.Empty);

		isFetchingResource = true;
		int countRetry = 0;
		var errorList = new List<long>();
		// Both delegates are declared null first so each lambda can refer to the other.
		Action<long, Error, string> onDownloadError = null;
		Action<long, UnityEngine.WWW> onDownloadComplete = null;
		onDownloadError = (itemId, err, errorStr) =>
		{
			if (countRetry >= 3)
			{
				errorList.Add(itemId);
				if (onErrorGUI != null && !_guiError)
				{
					_guiError = true;
					// The list is copied and cleared so that errors arriving during the restart go
					// into a fresh list.
					var temp = new List<long>(errorList);
					errorList.Clear();
					foreach (var id in temp)
					{
						countRetry = 0;
						isFetchingResource = true;
						HTTPRequestManager.Instance.DownloadResource(dlResource.Id, dlResource.ResourceUrl, dlResource.FileName, string.Empty, onDownloadComplete, onDownloadError);
					}
					onErrorGUI(itemId, err, errorStr);
					_guiError = false;
				}
				isFetchingResource = false;
			}
			else
			{
				countRetry++;
				Logger.LogSyncFile(string.Format("Retry download resource:{0}", itemId), string.Empty);
				HTTPRequestManager.Instance.DownloadResource(dlResource.Id, dlResource.ResourceUrl, dlResource.FileName, string.Empty, onDownloadComplete, onDownloadError);
			}
		};

		// Success clears both flags, which ends the while loop at its next check.
		onDownloadComplete = (itemId, ww) =>
		{
			isFetchingResource = false;
			_retry = false;
			if (onComplete != null)
			{
				onComplete(itemId, ww);
			}
		};
		HTTPRequestManager.Instance.DownloadResource(dlResource.Id, dlResource.ResourceUrl, dlResource.FileName, string.Empty, onDownloadComplete, onDownloadError);
		// While _retry is set, the loop checks once per frame: it waits out a running error
		// callback and starts a new download whenever none is in flight.
		while (_retry)
		{
			while (_guiError)
			{
				yield return null;
			}
			if (!isFetchingResource)
			{
				HTTPRequestManager.Instance.DownloadResource(dlResource.Id, dlResource.ResourceUrl, dlResource.FileName, string.Empty, onDownloadComplete, onDownloadError);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Uses the same retry scheme as the WWW version, for UnityWebRequest results.
	/// </summary>
	static IEnumerator WWWFetchResource(MasterResource dlResource, Action<long, UnityEngine.Networking.UnityWebRequest> onComplete, Action<long, Error, string> onErrorGUI)
	{
		Logger.SyncDebug("Miss Resource: [{0}] [{1}]", dlResource.Id, dlResource.FileName, string.Empty);

		isFetchingResource = true;
		int countRetry = 0;
		var errorList = new List<long>();
		Action<long, Error, string> onDownloadError = null;
		Action<long, UnityEngine.Networking.UnityWebRequest> onDownloadComplete = null;
		onDownloadError = (itemId, err, errorStr) =>
		{
			if (countRetry >= 3)
			{
				errorList.Add(itemId);
				if (onErrorGUI != null && !_guiError)
				{
					_guiError = true;
					var temp = new List<long>(errorList);
					errorList.Clear();
					foreach (var id in temp)
					{
						countRetry = 0;
						isFetchingResource = true;
						HTTPRequestManager.Instance.DownloadResource(dlResource.Id, dlResource.ResourceUrl, dlResource.FileName, string.Empty, onDownloadComplete, onDownloadError);
					}
					onErrorGUI(itemId, err, errorStr);
					_guiError = false;
				}
				isFetchingResource = false;
			}
			else
			{
				countRetry++;
				Logger.LogSyncFile(string.Format("Retry download resource:{0}", itemId), string.Empty);
				HTTPRequestManager.Instance.DownloadResource(dlResource.Id, dlResource.ResourceUrl, dlResource.FileName, string.Empty, onDownloadComplete, onDownloadError);
			}
		};

		onDownloadComplete = (itemId, ww) =>
		{
			isFetchingResource = false;
			_retry = false;
			if (onComplete != null)
			{
				onComplete(itemId, ww);
			}
		};
		HTTPRequestManager.Instance.DownloadResource(dlResource.Id, dlResource.ResourceUrl, dlResource.FileName, string.Empty, onDownloadComplete, onDownloadError);
		while (_retry)
		{
			while (_guiError)
			{
				yield return null;
			}
			if (!isFetchingResource)
			{
				HTTPRequestManager.Instance.DownloadResource(dlResource.Id, dlResource.ResourceUrl, dlResource.FileName, string.Empty, onDownloadComplete, onDownloadError);
			}
			yield return null;
		}
	}
}
