/// <summary>
/// Maps a string key to a sound id.
/// </summary>
public class SoundSetting : BaseModel
{
    public string Key { get; set; }

    public long Sound { get; set; }
}
