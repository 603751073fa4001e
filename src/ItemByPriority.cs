/// <summary>
/// Item id with a description and a priority value.
/// </summary>
public class ItemByPriority : BaseModel
{
    public long ItemId { get; set; }

    public string Description { get; set; }

    public int Priority { get; set; }
}
