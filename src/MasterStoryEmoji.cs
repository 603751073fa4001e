/// <summary>
/// Plain data for a story emoji: name, asset bundle id, sound id and thumbnail id.
/// </summary>
public class MasterStoryEmoji : MasterModel
{
    public MasterStoryEmoji()
    {
    }

    public string Name { get; set; }

    public long EmojiAssetBundle { get; set; }

    public long Sound { get; set; }

    public long EmojiThumb { get; set; }
}
