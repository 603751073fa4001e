/// <summary>
/// Equip levelup exp receive
/// </summary>
public class EquipLevelUpExpReceive : BaseModel
{
    /// <summary>
    /// Exp a base equip gets from feeding a material, keyed by both rarities.
    /// </summary>
    public EquipLevelUpExpReceive() { }

    /// <summary>
    /// Base equip rarity
    /// </summary>
    public RarityType BaseEquipRarity { get; set; }

    /// <summary>
    /// Material equip rarity
    /// </summary>
    public RarityType MaterialEquipRarity { get; set; }

    /// <summary>
    /// Exp need to receive
    /// </summary>
    public int Exp { get; set; }
}
