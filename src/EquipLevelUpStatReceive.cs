/// <summary>
/// Equip levelup stat receive
/// </summary>
public class EquipLevelUpStatReceive : BaseModel
{
    /// <summary>
    /// Stat increase per level for an equip of Rarity.
    /// </summary>
    public EquipLevelUpStatReceive() { }

    /// <summary>
    /// Rarity
    /// </summary>
    public RarityType Rarity { get; set; }

    /// <summary>
    /// Base value increment
    /// </summary>
    public float Value { get; set; }
}
