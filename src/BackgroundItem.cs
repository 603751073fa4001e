/// <summary>
/// Background item holding only a resource id that outside code cannot set.
/// </summary>
public class BackgroundItem : BaseModel
{
    public long ResourceId { get; private set; }
}
