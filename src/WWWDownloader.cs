/*
 * Downloads a resource with WWW inside coroutines, reports the outcome through three optional
 * callbacks and writes the bytes to a file under PersistentPath on a thread-pool thread. Download
 * and DownloadWithoutWait both pass the request to WaitForDone, which polls every frame with an
 * eight-second limit, then runs the completion or error action and disposes the request. On
 * success the bytes are read out before disposal and queued to WriteFile, which raises
 * onDownloadCompleteWithData first and writes the file only if no file exists at the path. The
 * latest request is also kept in a field that OnDestroy disposes.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

public class WWWDownloader : MonoBehaviour
{
	#region Static Function

	public Action<string, WWW> onDownloadComplete { get; set; }

	/// <summary>
	/// Danh sách download complete có trả về dữ liệu
	/// </summary>
	public Action<string, byte[]> onDownloadCompleteWithData { get; set; }

	/// <summary>
	/// Hàm xử lý khi có lỗi xảy ra
	/// </summary>
	public Action<string, Error, string> onDownloadError { get; set; }

	/// <summary>
	/// Most recent request started here; PersistentPath must be set before a download, since each
	/// path is combined from it.
	/// </summary>
	public WWW www;
	public string PersistentPath;

	/// <summary>
	/// Returns the request at once so the caller can watch it; the waiting and the file write run
	/// in the coroutine.
	/// </summary>
	public WWW DownloadWithoutWait(string resourceId, string resourceUrl, string filename)
	{
		www = new WWW(resourceUrl);
		StartCoroutine(WaitForWriteFile(www, resourceId, resourceUrl, filename));
		return www;
	}

	private IEnumerator WaitForWriteFile(WWW www, string resourceId, string url, string filename)
	{
		if (www != null)
		{
			string path = Path.Combine(PersistentPath, filename);
			// Yielding the nested coroutine waits until WaitForDone has finished, including its
			// disposal of the request.
			yield return StartCoroutine(WaitForDone(www, () =>
			{
				if (string.IsNullOrEmpty(www.error))
				{
					byte[] data = www.bytes;
					// onDownloadComplete runs before the write is queued, so its listeners run
					// before the file is on disk.
					OnComplete(resourceId, www);
					ThreadPool.QueueUserWorkItem(WriteFile, new object[] { data, resourceId, path });
				}
				else
				{
					OnError(resourceId, Error.CONNECTION, www.error);
					DestroySelf();
				}
			}, (err, errMsg) =>
			{
				OnError(resourceId, err, errMsg);
			}));
		}
		else
		{
			OnError(resourceId, Error.UNKNOWN_EXCEPTION, "Unknow resource");
			DestroySelf();
		}
	}

    /// <summary>
    /// Logs the resource id, URL and file name before starting the download.
    /// </summary>
    public void Download(string resourceId, string url, string filename)
	{
		Logger.SyncDebug(string.Format("Missing Resource: [{0}] - [{1}] - [{2}]", resourceId, url, filename), null);
		StartCoroutine(DownloadFile(resourceId, url, filename));
	}

	private IEnumerator DownloadFile(string resourceId, string resourceUrl, string filename)
	{
		var path = Path.Combine(PersistentPath, filename);
		www = new WWW(resourceUrl);
		yield return StartCoroutine(WaitForDone(www, () =>
		{
			if (string.IsNullOrEmpty(www.error))
			{
				var data = www.bytes;
				OnComplete(resourceId, www);
				ThreadPool.QueueUserWorkItem(WriteFile, new object[] { data, resourceId, path });
			}
			else
			{
				OnError(resourceId, Error.CONNECTION, www.error);
				DestroySelf();
			}
		}, (err, errMsg) =>
		{
			OnError(resourceId, err, errMsg);
			if (www != null && www.isDone)
			{
				www.Dispose();
				www = null;
			}
			DestroySelf();
		}));
	}

	void OnDestroy()
    {
        if (this.www != null)
        {
            this.www.Dispose();
            this.www = null;
        }
    }

    private IEnumerator WaitForDone(WWW www, Action completedCallback, Action<Error, string> errorCallback)
	{
		// Time.time is scaled game time, so a time scale of zero stops the timeout clock; a wait
		// started at 3.0 fails on the first frame after 11.0.
		float timeStart = Time.time;
		bool isError = false;
		// Both paths end in a final disposal, so callers must take www.bytes inside
		// completedCallback.
		while (!www.isDone && !isError)
		{
			if (Time.time - timeStart > 8f)
			{
				errorCallback(Error.TIME_OUT, "Time out exception");
				isError = true;
			}
			yield return null;
		}
		if (!isError)
		{
			completedCallback();
		}
		// One more frame passes before the request is disposed.
		yield return null;
		if (www != null)
        {
            www.Dispose();
        }
	}

	/// <summary>
	/// Ghi file vào Storage
	/// </summary>
	private void WriteFile(object o)
	{
		var arr = o as object[];
		var data = arr[0] as byte[];
		var resourceId = arr[1] as string;
		var path = arr[2] as string;
		if (onDownloadCompleteWithData != null)
		{
			onDownloadCompleteWithData(resourceId, data);
		}
		try
		{
			if (!File.Exists(path))
			{
				File.WriteAllBytes(path, data);
				data = null;

				// Catches a write that returned without an exception but left no file at the path.
				if (!File.Exists(path))
				{
					Logger.LogSyncFile(string.Format("Write file failed. ResId:{0}", resourceId), string.Empty, string.Empty);
				}
			}
		}
		catch (Exception e)
		{
			Logger.LogSyncFile(string.Format("Write resource file [{0}] failed with Exception:\n{1}", resourceId, e.ToString()), string.Empty, string.Empty);
		}
		finally
		{
			data = null;
		}

		DestroySelf();
	}

	/// <summary>
	/// Gọi khi download và lưu file hoàn tất
	/// </summary>
	public void OnComplete(string item, WWW www)
	{
		if (onDownloadComplete != null)
		{
			onDownloadComplete(item, www);
		}
	}

	/// <summary>
	/// Gọi khi có lỗi trong quá trình download
	/// </summary>
	public void OnError(string item, Error e, string errorStr)
	{
		if (onDownloadError != null)
		{
			onDownloadError(item, e, errorStr);
		}
	}

	public void DestroySelf()
	{
	}

	#endregion
}
