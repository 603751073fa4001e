/// <summary>
/// Record pairing a string Key with a Story id, both with private setters.
/// </summary>
public class StoryKey : BaseModel
{
    public StoryKey() { }

    public string Key { get; private set; }
    public long Story { get; private set; }
}
