/// <summary>
/// Constants for download concurrency, background pacing, timeout and automatic retry delay.
/// </summary>
public static class DownloadConfig
{
    public const int MaxThread = 8;
    public const int BackgroundDownloadMaxThread = 2;
    public const float BackgroundDownloadIdleTime = 0.025f;
    public const int DownloadTimeout = 15;
    public const float AutoRetryTime = 5.0f;
}
