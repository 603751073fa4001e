/// <summary>
/// Item id tied to a day number.
/// </summary>
public class ItemByDay : BaseModel
{
    public long ItemId { get; set; }

    public int Day { get; set; }
}
