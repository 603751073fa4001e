/*
 * Wraps a DownloadManager to download a queue of files into one folder, reporting progress as a
 * percent from 0 to 100 and as a current/total count. Progress below 100 is forwarded as it
 * arrives. Once the manager reports completion, the remaining percent is animated up to 100 before
 * onSuccess runs. Failed downloads show a localized retry popup after a one-second delay, and the
 * manager's retry callback is passed on to that popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class ErrorInfo
{
    public DownloadInfo DownloadInfo;
    public DownloadErrorType Error;
}

public class DownloadWithRetry
{
    private const float MaxPercent = 100;
    private const float AutoIncreasePercentSpeed = 60;

    private DownloadManager _downloadManager;
    private readonly string _downloadFolder;

    public DownloadWithRetry()
    {
        _downloadFolder = PathHelper.FilePath;
    }

    public DownloadWithRetry(string downloadFolder)
    {
        _downloadFolder = downloadFolder;
    }

    public void Download(Queue<DownloadInfo> queueDownload, System.Action<int, int> updateStatus,
            System.Action<float> updatePercent, System.Action onSuccess)
    {
        // Each call creates a new manager that replaces any earlier one, so Stop only reaches the
        // most recent download.
        _downloadManager = new DownloadManager(_downloadFolder);
        // Holds the last percent reported below 100, so the completion animation starts where
        // progress left off.
        var curPercent = 0f;
        _downloadManager.Download(queueDownload, (current, total) =>
        {
            // The math is in float because MaxPercent is float, so current 3 of total 4 gives 75;
            // a total of 0 counts as finished (100).
            var percent = total > 0 ? (MaxPercent * current) / total : MaxPercent;
            // A value of 100 is never forwarded here; the completion path animates up to it
            // instead.
            if (percent < MaxPercent)
            {
                if (updatePercent != null)
                    updatePercent(percent);
                curPercent = percent;
            }

            if (updateStatus != null)
                updateStatus(current, total);
        }, null, OnRetryDownload, () =>
        {
            IncreaseRemainPercent(curPercent, updatePercent, onSuccess);
        });
    }


    private void IncreaseRemainPercent(float percent, System.Action<float> updatePercent, System.Action onSuccess)
    {
        // The duration follows from 60 percent per second, so going from 40 to 100 takes 1 second.
        var time = (MaxPercent - percent) / AutoIncreasePercentSpeed;
        Runner.UpdateValue(percent, MaxPercent, time, updatePercent, onSuccess);
    }

    private void OnRetryDownload(DownloadErrorType error, System.Action retry)
    {
        Runner.Delay(1, () =>
        {
            var messsage = string.Empty;
            // Error types not listed here leave the popup message empty.
            switch (error)
            {
                case DownloadErrorType.Connection:
                    messsage = IsJpLanguage()
                        ? "通信エラー\nネットワーク接続状況を確認してください"
                        : "Error download file\nPlease check internet connection";
                    break;
                case DownloadErrorType.Timeout:
                    messsage = IsJpLanguage()
                        ? "時間切れ\n通信状況が安定した場所で再度お試しください。"
                        : "Download file timeout\nInternet connection may be slow";
                    break;
                case DownloadErrorType.Checksum:
                    messsage = IsJpLanguage() ? "ダウンロードファイルエラー" : "Invalid download file";
                    break;
                case DownloadErrorType.WriteFile:
                    messsage = IsJpLanguage() ? "デバイスの空容量が足りないため、インストール出来ません。" : "Error write download file\nPlease check device memory";
                    break;
            }
            RequestHelper.ShowRetryPopup(string.Empty, messsage, retry);
        });
    }

    private bool IsJpLanguage()
    {
        return Localize.GetCurrentLangue() == Language.Japanese;
    }

    public void Stop()
    {
        // Does nothing if Download was never called.
        if (_downloadManager != null)
            _downloadManager.Stop(null);
    }
}
