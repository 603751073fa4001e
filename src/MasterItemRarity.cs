/// <summary>
/// Links an item id to its rarity.
/// </summary>
public class MasterItemRarity : BaseModel
{
    public long ItemId { get; private set; }

    public RarityType Rarity { get; private set; }
}
