/// <summary>
/// Hero slot entry: slot index, hero id, rarity and level.
/// </summary>
public class HeroSlot : BaseModel
{
    public int SlotIndex { get; private set; }

       public long HeroId { get; private set; }

    public RarityType Rarity { get; private set; }

    public int Level { get; private set; }
}
