/// <summary>
/// Maps a string key to an item id.
/// </summary>
public class ItemResource : BaseModel
{
    public string Key { get; set; }

    public long ItemId { get; set; }
}
