/// <summary>
/// One character slot of a story scene, as the conversation view shows it: the image, side,
/// name, message, emoji and action of Character1 or Character2 of a MasterStoryScene.
/// </summary>
public class CharacterInStory
{
    public CharacterInStory()
    {
    }

    public StoryActionType CharAction { get; set; }

    public long CharImgId { get; set; }

    public MasterAlign Side { get; set; }

    public MasterAlign MessageAlign { get; set; }

    public string CharName { get; set; }

    public string Message { get; set; }

    public bool IsFade { get; set; }

    public bool IsFlip { get; set; }

    public bool IsEmojiFlip { get; set; }

    public bool IsActiveChar { get; set; }

    public PositionEmbedded CharPosition { get; set; }

    public long EmojiId { get; set; }

    public PositionEmbedded EmojiPosition { get; set; }
}
