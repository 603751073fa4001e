/// <summary>
/// Point cost paired with an item package id.
/// </summary>
public class RushExchangeItem : BaseModel
{
    public int Point { get; set; }

    public long ItemPackageId { get; set; }
}
