/*
 * Downloader contract: Init sets the file path and the completion and error callbacks used when
 * DownloadInfo items are started, paused and counted.
 */
using System;

public interface IDownloader
{
    void Init(string filePath, Action<DownloadInfo> onDownloadCompleted, Action<DownloadInfo, DownloadErrorType> onDownloadError);
    void StartDownload(DownloadInfo downloadInfo);
    void PauseDownload(bool pause);
    int DownloadingCount();
    Downloader GetDownloader();
    string GetFilePath(DownloadInfo downloadInfo);
}
