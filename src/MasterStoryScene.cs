/// <summary>
/// One story scene: background, music and sound ids, plus two parallel sets of character fields,
/// one per character slot. Each set has an id, emoji, alignment, message, action, flags and
/// positions. The derived properties look up the MasterStoryCharacter for Character1 or Character2
/// through DataService on every read, with no caching. When the lookup returns null they fall back
/// to 0 for an image and an empty string for a name.
/// </summary>
public class MasterStoryScene : MasterModel
{
    public MasterStoryScene()
    {
    }

    public string Title { get; set; }

    public StorySceneType Type { get; set; }

    public long Background { get; set; }

    public long CoverImage { get; set; }

    public long Music { get; set; }

    public long CharacterStoryVoice { get; set; }

    public long FadeInSE { get; set; }

    public long FadeOutSE { get; set; }

    public long Character1 { get; set; }

    public long Character1Emoji { get; set; }

    public MasterAlign Character1Align { get; set; }

    public MasterAlign Message1Align { get; set; }

    public string Character1Message { get; set; }

    public StoryActionType Character1Action { get; set; }

    public bool Character1Fade { get; set; }

    public bool Character1Highlight { get; set; }

    public bool Character1Flip { get; set; }

    public bool Emoji1Flip { get; set; }

    public PositionEmbedded Character1Position { get; set; }
    public PositionEmbedded Character1EmojiPosition { get; set; }

    public long Character2 { get; set; }

    public long Character2Emoji { get; set; }

    public MasterAlign Character2Align { get; set; }

    public MasterAlign Message2Align { get; set; }

    public string Character2Message { get; set; }

    public StoryActionType Character2Action { get; set; }

    public bool Character2Fade { get; set; }

    public bool Character2Highlight { get; set; }

    public bool Character2Flip { get; set; }

    public bool Emoji2Flip { get; set; }

    public PositionEmbedded Character2Position { get; set; }
    public PositionEmbedded Character2EmojiPosition { get; set; }

    /// <summary>
    /// Does a fresh lookup on each read. Character1Image and Character1Name each read it twice,
    /// once for the null test and once for the value, so each of them costs two lookups.
    /// </summary>
    public MasterStoryCharacter MasterCharacter1
    {
        get { return DataService<long, MasterData>.Instance.Get<MasterStoryCharacter>(Character1); }
    }

    public MasterStoryCharacter MasterCharacter2
    {
        get { return DataService<long, MasterData>.Instance.Get<MasterStoryCharacter>(Character2); }
    }

    /// <summary>
    /// Example: if Character1 resolves to a character whose Image is 42, the result is 42; if the
    /// lookup returns null, the result is 0.
    /// </summary>
    public long Character1Image
    {
        get
        {
            if (MasterCharacter1 != null)
            {
                return MasterCharacter1.Image;
            }

            return 0;
        }
    }

    public long Character2Image
    {
        get
        {
            if (MasterCharacter2 != null)
            {
                return MasterCharacter2.Image;
            }

            return 0;
        }
    }

    public string Character1Name
    {
        get
        {
            if (MasterCharacter1 != null)
            {
                return MasterCharacter1.Name;
            }

            return string.Empty;
        }
    }

    public string Character2Name
    {
        get
        {
            if (MasterCharacter2 != null)
            {
                return MasterCharacter2.Name;
            }

            return string.Empty;
        }
    }
}
