using System;
using System.Collections.Generic;

/// <summary>
/// Failure reason passed to the retry handler; None means no error.
/// </summary>
public enum DownloadErrorType
{
    None,
    Connection,
    Timeout,
    Checksum,
    WriteFile,
    Extract,
}

public interface IDownloadManager
{
    /// <summary>
    /// The handler receives the error and an action that retries the failed download.
    /// </summary>
    void SetRetryHandler(Action<DownloadErrorType, Action> retryHandler);

    void Download(DownloadInfo downloadInfo, Action onSuccess);

    /// <summary>
    /// onUpdate gets two progress counts and onUpdatePercent the share done, 0 to 100; both are optional.
    /// </summary>
    void Download(Queue<DownloadInfo> queue, Action onSuccess = null,  Action<int, int> onUpdate = null, Action<float> onUpdatePercent = null);

    void Pause(bool pause);

    void Stop(Action onSuccess = null);

    /// <summary>
    /// Switches between the foreground and background thread limits in DownloadConfig.
    /// </summary>
    void DownloadInBackground(bool inBackground);
}
