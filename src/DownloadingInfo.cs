/// <summary>
/// Tracks one pending download together with the number of retries it has used.
/// </summary>
public class DownloadingInfo
{
    public DownloadInfo DownloadInfo { get; set; }

    public int RetryCount { get; set; }
}
