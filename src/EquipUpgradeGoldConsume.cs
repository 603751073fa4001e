/// <summary>
/// Euip upgrade gold master
/// </summary>
public class EquipUpgradeGoldConsume : BaseModel
{
    /// <summary>
    /// Gold spent per upgrade for an equip of Rarity.
    /// </summary>
    public EquipUpgradeGoldConsume() { }

    /// <summary>
    /// Rarity
    /// </summary>
    public RarityType Rarity { get; set; }

    /// <summary>
    /// Gold
    /// </summary>
    public int Gold { get; set; }
}
