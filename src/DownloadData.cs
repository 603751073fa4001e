/*
 * Describes a file to download and tracks one download request for it. The request is handed to a
 * DownloadManager, and a 15-second timer reports a Timeout error to the manager if nothing ends it
 * first. When the download succeeds or fails, the timer is stopped and every queued callback is
 * run once and removed. Retry counts attempts, so callers can stop after one retry.
 */
using System;
using System.Threading;
using System.Collections.Generic;

using DataService.Internal;

public class DownloadInfo
{
    public DownloadInfo ()
    {
    }

    public string Id
    {
        get; set;
    }

    public string Url
    {
        get; set;
    }

    public string Filename
    {
        get; set;
    }

    public string Checksum
    {
        get; set;
    }
}

public class WriteFileData
{
    public byte[] Data;
    public string ResourceId;
    public string Path;
}

public class DownloadCallback
{
    private Action _onSuccess;

    private Action<string> _onError;

    public DownloadCallback()
    {
    }

    public DownloadCallback(Action onSuccess, Action<string> onError)
    {
        _onSuccess = onSuccess;
        _onError = onError;
    }

    public void SetOnSuccess(Action onSuccess)
    {
        _onSuccess = onSuccess;
    }

    public void SetOnError(Action<string> onError)
    {
        _onError = onError;
    }

    public void CallSuccess()
    {
        ActionUtil.Execute(_onSuccess);
    }

    public void CallError(string message)
    {
        ActionUtil.Execute(_onError, message);
    }
}

public class DownloadItem
{
    /// <summary>
    /// Several requesters of the same download can queue callbacks here. Each success or error
    /// empties the queue, so a second call finds nothing to run.
    /// </summary>
    readonly Queue<DownloadCallback> _callbacks = new Queue<DownloadCallback>();

    Runner _timeout;

    int _retryCount;

    public DownloadItem(DownloadInfo downloadInfo, Action onSuccess, Action<string> onError)
    {
        DownloadInfo = downloadInfo;
        AddCallback(onSuccess, onError);
    }

    public DownloadInfo DownloadInfo
    {
        get; private set;
    }

    public void AddCallback(Action onSuccess, Action<string> onError)
    {
        AddCallback(new DownloadCallback(onSuccess, onError));
    }

    public void AddCallback(DownloadCallback callback)
    {
        _callbacks.Enqueue(callback);
    }

    public void CallSuccess()
    {
        StopTimeout();
        while (_callbacks.Count > 0)
        {
            _callbacks.Dequeue().CallSuccess();
        }
    }

    public void CallError(string error)
    {
        StopTimeout();
        while (_callbacks.Count > 0)
        {
            _callbacks.Dequeue().CallError(error);
        }
    }


    public void StopTimeout()
    {
        if (_timeout != null)
        {
            _timeout.Stop();
            _timeout = null;
        }
    }

    private void StartTimeout(Action onTimeout)
    {
        StopTimeout();
        // StopTimeout runs first and clears the old timer, so only the latest attempt's timer is
        // live.
        _timeout = Runner.Delay(15f, true, onTimeout);
    }

    /// <summary>
    /// This moves the callbacks rather than copying them: this item's queue ends up empty, and the
    /// target receives them in their original order.
    /// </summary>
    public void CopyCallbackTo(DownloadItem item)
    {
        while (_callbacks.Count > 0)
        {
            item.AddCallback(_callbacks.Dequeue());
        }
    }

    public void Download(DownloadManager manager)
    {
        manager.Download(DownloadInfo);
        // The timer starts after the request is issued. If nothing stops it within 15 seconds, the
        // manager receives a Timeout error for this id.
        StartTimeout(() =>
        {
            manager.OnError(DownloadInfo.Id, DownloadErrorType.Timeout);
        });
    }

    public void Retry(DownloadManager manager)
    {
        _retryCount += 1;
        Download(manager);
    }

    public bool IsMaxRetry()
    {
        // The counter starts at zero, so a single Retry already reaches the limit. That allows the
        // first attempt plus one retry.
        return _retryCount >= 1;
    }
}
