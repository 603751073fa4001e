/// <summary>
/// Plain data for a story character: title, memo, display name and image id.
/// </summary>
public class MasterStoryCharacter : MasterModel
{
    public MasterStoryCharacter()
    {
    }

    public string Title { get; set; }

    public string Memo { get; set; }

    public string Name { get; set; }

    public long Image { get; set; }
}
