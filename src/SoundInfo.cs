/// <summary>
/// Audio settings that default to volume 1, no loop and no streaming, with DuckValue starting at 0.
/// </summary>
public class SoundInfo : AudioInfo
{
    public SoundInfo()
    {
        Volume = 1;
        Loop = false;
        Streaming = false;
        DuckValue = 0;
    }

    public float DuckValue { get; set; }
}
