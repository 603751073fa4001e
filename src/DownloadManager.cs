/*
 * Downloads resource files in batches, capping how many run at once, and checks each finished file
 * against its checksum. Requests go into a pending queue, and Update moves them into a dictionary
 * of in-flight items keyed by Id, up to the current limit. Success and error callbacks arrive on
 * the main thread. They either finish an item and advance the progress counters, or send it back
 * for retry. After its retry limit an item waits for a shared retry prompt. The batch callback
 * fires once the queue and dictionary are both empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UniRx;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class DownloadManager : MonoBehaviour, IDownloadManager
{
    /// <summary>
    /// Created lazily by Instance, on a GameObject kept across scene loads.
    /// </summary>
    private static IDownloadManager _instance;
    private Action _onAllSuccess;
    private Action<int, int> _onUpdate;
    private Action<float> _onUpdatePercent;
    private int _current;
    private int _total;
    
    /// <summary>
    /// True while a retry prompt or auto-retry delay is pending, so later failures only join
    /// _retryQueue instead of opening another prompt.
    /// </summary>
    private bool _isRetryShowing;
    
    private Action<DownloadErrorType, Action> _retryHandler;
    
    private bool _pause;
    
    private bool _inBackground;
    
    private readonly Queue<DownloadItem> _downloadQueue = new Queue<DownloadItem>();
    /// <summary>
    /// Items currently downloading, keyed by resource Id; its Count is what the class calls the
    /// number of threads.
    /// </summary>
    private readonly Dictionary<string, DownloadItem> _downloadDict = new Dictionary<string, DownloadItem>();
    private readonly Queue<Action> _retryQueue = new Queue<Action>();

    /// <summary>
    /// Static, so file writes from all instances are serialized.
    /// </summary>
    private static readonly object Locker = new object();
    
    public static IDownloadManager Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = new GameObject();
                DontDestroyOnLoad(go);
                go.name = string.Format("[{0}]", typeof(DownloadManager));
                _instance = go.AddComponent<DownloadManager>();
            }

            return _instance;
        }
    }
    
    public void SetRetryHandler(Action<DownloadErrorType, Action> retryHandler)
    {
        _retryHandler = retryHandler;
    }

    public void Download(DownloadInfo downloadInfo, Action onSuccess)
    {
        Debug.Log(string.Format("Download in game {0}", downloadInfo.Id));
        DownloadInternal(downloadInfo, onSuccess);
    }

    /// <summary>
    /// Initializes the UniRx main-thread dispatcher before queuing, so later ThreadHelper and
    /// Observable callbacks have a main thread to return to.
    /// </summary>
    private void DownloadInternal(DownloadInfo downloadInfo, Action onSuccess = null)
    {
        MainThreadDispatcher.Initialize();
        _downloadQueue.Enqueue(new DownloadItem(downloadInfo, onSuccess, null));
    }
    
    /// <summary>
    /// Replaces any earlier batch callbacks and resets the counters, then drains the caller's queue
    /// into the pending queue.
    /// </summary>
    public void Download(Queue<DownloadInfo> queue, Action onSuccess = null, Action<int, int> onUpdate = null, Action<float> onUpdatePercent = null)
    {
        _onAllSuccess = onSuccess;
        _onUpdate = onUpdate;
        _onUpdatePercent = onUpdatePercent;
        _current = 0;
        _total = queue.Count;
        UpdatePercent();
        while (queue.Count > 0)
        {
            DownloadInternal(queue.Dequeue());
        }
    }

    public void Pause(bool pause)
    {
        _pause = pause;
    }

    /// <summary>
    /// Only pending items are dropped; in-flight downloads keep running, and onSuccess waits until
    /// the in-flight dictionary is empty.
    /// </summary>
    public void Stop(Action onSuccess = null)
    {
        ResetOnStop();
        _downloadQueue.Clear();
        Runner.UpdateUntil(() => GetNumberOfThread() <= 0, onSuccess);
    }

    public void DownloadInBackground(bool inBackground)
    {
        _inBackground = inBackground;
    }

    /// <summary>
    /// Runs every frame unless paused, starting at most GetMaxThread minus the in-flight count new
    /// downloads.
    /// </summary>
    private void Update()
    {
        if (_pause) return;
        if (_downloadQueue.Count > 0)
        {
            var thread = GetMaxThread() - GetNumberOfThread();
            for(var i = 0; i < thread; i++)
            {
                if (_downloadQueue.Count > 0) {
                    var downloadItem = _downloadQueue.Dequeue();
                    var resourceId = downloadItem.DownloadInfo.Id;
                    // A request whose Id is already in flight does not download again; its
                    // callbacks are merged into the running item.
                    if (_downloadDict.ContainsKey(resourceId))
                    {
                        downloadItem.CopyCallbackTo(_downloadDict[resourceId]);
                    }
                    else
                    {
                        _downloadDict.Add(resourceId, downloadItem);
                        downloadItem.Download(this);
                    }
                }
            }
        }

        // Also true on idle frames with no batch; then _onAllSuccess is already null after
        // ResetOnStop, so the batch callback fires only once.
        if (_downloadQueue.Count <= 0 && GetNumberOfThread() <= 0)
        {
            ActionUtil.ExecuteOnce(ref _onAllSuccess);
            ResetOnStop();
        }
    }

    private void ResetOnStop()
    {
        _inBackground = false;
        _onUpdate = null;
        _onUpdatePercent = null;
        _onAllSuccess = null;
    }
    
    private int GetMaxThread()
    {
        return _inBackground ? DownloadConfig.BackgroundDownloadMaxThread : DownloadConfig.MaxThread;
    }
    
    /// <summary>
    /// With _current 3 and _total 4 the percent is 75; an empty batch reports 100 instead of
    /// dividing by zero.
    /// </summary>
    private void UpdatePercent()
    {
        if (_onUpdate != null)
            _onUpdate(_current, _total);
        if (_onUpdatePercent != null)
            _onUpdatePercent(_total > 0 ? 100f * _current / _total : 100f);
    }

    /// <summary>
    /// On Android the native side does the transfer and reports back by the method names passed as
    /// strings, so they must match DownloadCallbackSuccess and DownloadCallbackFailed.
    /// </summary>
    public void Download(DownloadInfo info)
    {
        var filePath = GetFilePath(info);
        if (Application.platform != RuntimePlatform.Android)
        {
            DownloadFile(info.Id, info.Url, filePath);
            return;
        }
        var gameObjectName = gameObject.name;
        AndroidInterface.Instance.AsynchronousDownload(info.Id, info.Filename, info.Url, info.Checksum,
            filePath, gameObjectName,
            "DownloadCallbackSuccess", "DownloadCallbackFailed");
    }
    
    private string GetFilePath(DownloadInfo downloadInfo)
    {
        var path = PathHelper.FilePath;
        return Path.Combine(path, downloadInfo.Filename);
    }

    private void DownloadFile(string resourceId, string url, string path)
    {
        // The WWW request fails with a TimeoutException after DownloadConfig.DownloadTimeout
        // seconds, and that exception type is what selects the Timeout error below.
        Observable.Timeout(ObservableWWW.GetWWW(url), TimeSpan.FromSeconds(DownloadConfig.DownloadTimeout)).Subscribe(x =>
        {
            var data = new WriteFileData()
            {
                Data = x.bytes,
                ResourceId = resourceId,
                Path = path
            };
            // The bytes are written on a worker thread so the main thread is not blocked.
            ThreadHelper.Run(() => { WriteFile(data); });
        }, e =>
        {
            Debug.Log(string.Format("Download error id {0} url {1} exception {2}", resourceId, url, e.GetBaseException()));
            if (e is TimeoutException)
            {
                OnError(resourceId, DownloadErrorType.Timeout);    
            }
            else
            {
                OnError(resourceId, DownloadErrorType.Connection);    
            }
        });
    }

    private void WriteFile(WriteFileData data)
    {
        lock (Locker)
        {
            try
            {
                File.WriteAllBytes(data.Path, data.Data);
                // OnSuccess and OnError touch the in-flight dictionary, so they are sent back to
                // the main thread.
                ThreadHelper.RunOnMainThread(() => OnSuccess(data.ResourceId));
            }
            catch (Exception e)
            {
                ThreadHelper.RunOnMainThread(() => Debug.LogException(e));
                ThreadHelper.RunOnMainThread(() => OnError(data.ResourceId, DownloadErrorType.WriteFile));
            }
        }
    }

    public void DownloadCallbackSuccess(string id)
    {
        ThreadHelper.RunOnMainThread(() => { OnSuccess(id); });
    }

    public void DownloadCallbackFailed(string id)
    {
        ThreadHelper.RunOnMainThread(() => { OnError(id, DownloadErrorType.Connection); });
    }

    /// <summary>
    /// An Id that is no longer in flight, for example after a duplicate callback, is only logged.
    /// </summary>
    private void OnSuccess(string id)
    {
        if (_downloadDict.TryGetValue(id, out var item))
        {
            item.StopTimeout();
            // The file on disk is checksummed before success is reported; a mismatch goes through
            // the error path.
            var type = Checksum(item.DownloadInfo);
            if (type == DownloadErrorType.None)
            {
                // Removing the item before its callback frees its slot, so the next Update can
                // start another download.
                _downloadDict.Remove(id);
                item.CallSuccess();
                _current++;
                UpdatePercent();
            }
            else
            {
                OnError(id, type);
            }
        }
        else
        {
            Debug.Log("OnSuccess id not found: " + id);
        }
    }

    /// <summary>
    /// Retries at once until the item reports its retry limit reached; after that the retry waits
    /// 0.1 seconds and then goes through the shared retry prompt.
    /// </summary>
    public void OnError(string id, DownloadErrorType error)
    {
        if (_downloadDict.TryGetValue(id, out var item))
        {
            item.StopTimeout();
            if (item.IsMaxRetry())
            {
                Delay(0.1f, () => AddRetry(error, () => item.Retry(this)));
            }
            else
            {
                item.Retry(this);    
            }
        }
        else
        {
            Debug.Log(string.Format("OnError id not found: id {0} error {1}", id, error));
        }
    }

    /// <summary>
    /// Returns None when the file exists and matches or no checksum is given, and WriteFile when
    /// the file is missing. A mismatch returns Checksum, or WriteFile when free storage is below 5,
    /// and the bad file is deleted. If an exception is thrown, it is logged and the error type set
    /// up to that point is returned.
    /// </summary>
    private DownloadErrorType Checksum(DownloadInfo downloadInfo)
    {
        var errorType = DownloadErrorType.None;
        var filePath = GetFilePath(downloadInfo);
        if (File.Exists(filePath))
        {
            var checksum = downloadInfo.Checksum;
            // Trong truong hop checksum rong thi khong co kiem tra checksum
            if (!String.IsNullOrEmpty(checksum))
            {
                try
                {
                    var fileData = File.ReadAllBytes(filePath);
                    var newChecksum = ChecksumHelper.Checksum(fileData);
                    var isError = checksum != newChecksum;
                    if (isError)
                    {
                        errorType = DownloadErrorType.Checksum;
                        var freeMemory = Singleton<NativeHandler>.Instance.GetFreeStorageMemory();
                        if (freeMemory < 5)
                        {
                            errorType = DownloadErrorType.WriteFile;
                        }
                        File.Delete(filePath);
                    }
                }
                catch
                {
                    Debug.LogError("Delete file error: " + downloadInfo.Id);
                }
            }
        }
        else
        {
            errorType = DownloadErrorType.WriteFile;   
        }

        return errorType;
    }

    /// <summary>
    /// Every failed item queues its retry, but only the first one opens the prompt; the rest are
    /// run together when it resolves.
    /// </summary>
    private void AddRetry(DownloadErrorType error, Action onRetry)
    {
        _retryQueue.Enqueue(onRetry);
        if (!_isRetryShowing)
        {
            _isRetryShowing = true;
            // Force auto retry neu tai trong background, hoac khong co giao dien retry ben fragment nao do
            if (_inBackground || _retryHandler == null)
            {
                DelayRetry(5);
                Debug.Log("Auto retry");
            }
            else
            {
                // The handler gets a continuation that runs all queued retries after 0.5 seconds
                // once the user accepts.
                _retryHandler(error, () => DelayRetry(0.5f));
            }
        }
    }

    private void DelayRetry(float delay)
    {
        Delay(delay, () =>
        {
            // Cleared before the queue is drained, so a failure during these retries can open a
            // new prompt.
            _isRetryShowing = false;
            while (_retryQueue.Count > 0)
            {
                ActionUtil.Execute(_retryQueue.Dequeue());
            }
        });
    }
    
    private void Delay(float time, Action action)
    {
        Runner.Delay(time, true, action);
    }

    private int GetNumberOfThread()
    {
        return _downloadDict.Count;
    }
    
    /// <summary>
    /// Shown in the component's context menu in the Unity editor to log the current in-flight
    /// count.
    /// </summary>
    [ContextMenu("Stats")]
    private void Stats()
    {
        Debug.LogError(string.Format("Number of thread: {0}", GetNumberOfThread()));
    }
}
