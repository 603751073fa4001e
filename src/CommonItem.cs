/// <summary>
/// Generic item entry: an item id paired with a count.
/// </summary>
public class CommonItem : BaseModel
{
    public long ItemId { get; set; }

    public int Number { get; set; }
}
