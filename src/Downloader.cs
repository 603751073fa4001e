/*
 * Queues file downloads by id and hands each one to the Android layer through
 * AndroidInterface.AsynchronousDownload, which later answers through the two public callback
 * methods. The answers are moved onto the main thread and reported to the callbacks given to Init.
 * _downloadings holds every download that has no final result yet; an entry leaves it on success
 * or once its retries run out. Init must run before StartDownload, because it sets the target
 * folder and the result callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UniRx;
using UnityEngine;

public class Downloader : MonoBehaviour, IDownloader
{
    #region Fields

    /// <summary>
    /// Folder that every download is written into; GetFilePath builds the same path as
    /// DownloadInternal.
    /// </summary>
    private string _filePath;

    private Action<DownloadInfo> _onDownloadCompleted;

    private Action<DownloadInfo, DownloadErrorType> _onDownloadError;

    private bool _pause;

    /// <summary>
    /// Set only by the Instance getter, so a Downloader added to a scene some other way never
    /// becomes the instance.
    /// </summary>
    private static IDownloader _instance;

    /// <summary>
    /// Keyed by resource id; one entry per id, so starting an id that is still present reuses its
    /// entry rather than adding another.
    /// </summary>
    private readonly Dictionary<string, DownloadingInfo> _downloadings = new Dictionary<string, DownloadingInfo>();

    #endregion

    #region Property

    /// <summary>
    /// Runs once per frame from Update while it is set; nothing runs while it is null.
    /// </summary>
    public Action OnUpdate
    {
        get;
        set;
    }

    public static IDownloader Instance
    {
        get
        {
            // Created on first access: a new GameObject named "[Downloader]" that survives scene
            // loads, so downloads and their callbacks outlive scene changes.
            if (_instance == null)
            {
                var obj = new GameObject();
                DontDestroyOnLoad(obj);
                obj.name = string.Format("[{0}]", typeof(Downloader));
                _instance = obj.AddComponent<Downloader>();
            }

            return _instance;
        }
    }

    #endregion

    #region Methods

    private void Update()
    {
        if (OnUpdate != null)
            OnUpdate();
    }

    public void Init(string filePath, Action<DownloadInfo> onDownloadCompleted,
                     Action<DownloadInfo, DownloadErrorType> onDownloadError)
    {
        _filePath = filePath;
        _onDownloadCompleted = onDownloadCompleted;
        _onDownloadError = onDownloadError;
        // Dropping the entries means results still arriving for earlier downloads hit the Key
        // Error logs instead of any callback.
        _downloadings.Clear();
    }

    public void StartDownload(DownloadInfo downloadInfo)
    {
        StartCoroutine(StartDownloadCo(downloadInfo));
    }

    public void PauseDownload(bool pause)
    {
        _pause = pause;
    }

    private IEnumerator StartDownloadCo(DownloadInfo downloadInfo)
    {
        // Pausing only holds back downloads that have not started yet; it checks once per frame
        // and does nothing to downloads already running.
        while (_pause)
            yield return null;

        // For a new id there is no entry yet, so this does nothing and the entry added next starts
        // at zero; it only matters when the id is already in progress.
        ResetRetryCount(downloadInfo.Id);
        DownloadInternal(downloadInfo);
    }

    private void DownloadInternal(DownloadInfo info)
    {
        var id = info.Id;
        var url = info.Url;
        var fileName = info.Filename;
        var checksum = info.Checksum;
        var path = Path.Combine(_filePath, fileName);
        if (!_downloadings.ContainsKey(id))
            _downloadings.Add(id, new DownloadingInfo {DownloadInfo = info});

        // The object's name and the two method names let the native side address its success and
        // failure results to this component.
        var gameObjectName = name;
        AndroidInterface.Instance.AsynchronousDownload(id, fileName, url, checksum, path, gameObjectName,
            "DownloadCallbackSuccess", "DownloadCallbackFailed");
    }

    private IEnumerator DownloadFile(string resourceId, string url, string path, string checksum)
    {
        ObservableWWW.GetWWW(url)
                     .Timeout(TimeSpan.FromSeconds(DownloadConfig.DownloadTimeout))
                     .Subscribe(x =>
                     {
                         var data = x.bytes;
                         if (!string.IsNullOrEmpty(checksum))
                         {
                             ThreadHelper.Run(() =>
                             {
                                 if (checksum != ChecksumHelper.Checksum(data))
                                     ThreadHelper.RunOnMainThread(()=>OnError(resourceId, DownloadErrorType.Checksum));
                                 else
                                 {
                                     WriteFile(new WriteFileData
                                     {
                                         Data = data,
                                         ResourceId = resourceId,
                                         Path = path
                                     });
                                 }
                             });
                         }
                         else
                         {
                             ThreadHelper.Run(() =>
                             {
                                 WriteFile(new WriteFileData
                                 {
                                     Data = data,
                                     ResourceId = resourceId,
                                     Path = path
                                 });
                             });
                         }
                     }, e =>
                     {
                         if (e is TimeoutException)
                             OnError(resourceId, DownloadErrorType.Timeout);
                         else
                             OnError(resourceId, DownloadErrorType.Connection);

                         Debug.Log(string.Format("Download error id {0} url {1} exception {2}",
                             resourceId,
                             url, e.GetBaseException()));
                     });
        yield return null;
    }

    private void WriteFile(WriteFileData data)
    {
        try
        {
            File.WriteAllBytes(data.Path, data.Data);
            WriteFileResult(true, data.ResourceId, DownloadErrorType.None);
        }
        catch (Exception)
        {
            WriteFileResult(false, data.ResourceId, DownloadErrorType.WriteFile);
        }
    }

    private void WriteFileResult(bool success, string itemId, DownloadErrorType error)
    {
        ThreadHelper.RunOnMainThread(() =>
        {
            if (success)
                OnCompleted(itemId);
            else
                OnError(itemId, error);
        });
    }

    public void DownloadCallbackSuccess(string result)
    {
        // The result string is used as the resource id, so it must match the Id passed in
        // DownloadInternal.
        ThreadHelper.RunOnMainThread(() => OnCompleted(result));
    }

    public void DownloadCallbackFailed(string result)
    {
        // Every native failure is reported as a connection error, whatever its cause.
        ThreadHelper.RunOnMainThread(() => OnError(result, DownloadErrorType.Connection));
    }

    private void OnCompleted(string itemId)
    {
        if (_downloadings.ContainsKey(itemId))
        {
            var downloadingInfo = _downloadings[itemId];
            // Removed before the callback runs, so the callback sees the lowered DownloadingCount
            // and may start the same id again.
            _downloadings.Remove(itemId);
            _onDownloadCompleted(downloadingInfo.DownloadInfo);
        }
        else
            Debug.LogError("OnCompleted Key Error" + itemId);
    }

    private void OnError(string itemId, DownloadErrorType error)
    {
        if (_downloadings.ContainsKey(itemId))
        {
            var downloading = _downloadings[itemId];
            var retryCount = downloading.RetryCount;
            // Retries happen while the count is 0, 1 or 2, so an id gets four attempts: the first
            // failure sets the count to 1, the fourth finds it at 3 and reports the error.
            if (retryCount < 3)
                RetryDownload(downloading);
            else
            {
                // Reaching this point gives up on the download, and only the last error type is
                // reported.
                _downloadings.Remove(itemId);
                _onDownloadError(downloading.DownloadInfo, error);
            }
        }
        else
            Debug.LogError("OnError Key Error" + itemId);
    }

    private void ResetRetryCount(string id)
    {
        if (_downloadings.ContainsKey(id))
            _downloadings[id].RetryCount = 0;
    }

    private void RetryDownload(DownloadingInfo downloading)
    {
        DownloadInternal(downloading.DownloadInfo);
        // The count rises after the new request is issued; this is fine because DownloadInternal
        // only starts an asynchronous call and returns.
        downloading.RetryCount++;
    }

    public int DownloadingCount()
    {
        return _downloadings.Count;
    }

    public Downloader GetDownloader()
    {
        return this;
    }

    public string GetFilePath(DownloadInfo downloadInfo)
    {
        var fileName = downloadInfo.Filename;
        return Path.Combine(_filePath, fileName);
    }

    #endregion
}
