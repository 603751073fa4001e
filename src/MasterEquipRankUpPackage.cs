using System.Collections.Generic;


/// <summary>
/// MasterEquipRankUpPackage
/// </summary>
public class MasterEquipRankUpPackage : MasterModel
{
    /// <summary>
    /// Possible equips produced by a rank-up of Type and Rarity.
    /// </summary>
    public MasterEquipRankUpPackage() { }

    /// <summary>
    /// Rank up package name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Rarity
    /// </summary>
    public RarityType Rarity { get; set; }

    /// <summary>
    /// Type
    /// </summary>
    public EquipType Type { get; set; }

    /// <summary>
    /// Equips
    /// </summary>
    public List<RankedupEquip> Equips { get; set; }

    /// <summary>
    /// Rate weights how likely EquipId is to appear.
    /// </summary>
    public class RankedupEquip : BaseModel
    {
        public RankedupEquip() { }

        /// <summary>
        /// Id
        /// </summary>
        public long EquipId { get; set; }

        /// <summary>
        /// Rate to appear
        /// </summary>
        public float Rate { get; set; }
    }
}
