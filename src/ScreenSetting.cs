/// <summary>
/// Maps a screen name to a background id.
/// </summary>
public class ScreenSetting : BaseModel
{
    public string Name { get; set; }

    public long Background { get; set; }
}
