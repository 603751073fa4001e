using System.Collections.Generic;
using System.Linq;

/// <summary>
/// MasterEquip
/// </summary>
public class MasterEquip : MasterModel
{
    /// <summary>
    /// Equip definition with fixed and randomized stats, and category links.
    /// </summary>
    public MasterEquip() { }

    /// <summary>
    /// Name
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Description
    /// </summary>
    public string Description { get; private set; }

    /// <summary>
    /// Type
    /// </summary>
    public EquipType Type { get; private set; }

    /// <summary>
    /// Rarity
    /// </summary>
    public RarityType Rarity { get; private set; }

    /// <summary>
    /// Category id
    /// </summary>
    public List<long> Categories { get; private set; }

    /// <summary>
    /// Sub category list
    /// </summary>
    public List<long> SubCategories { get; private set; }

    /// <summary>
    /// Fixed stats
    /// </summary>
    public List<MasterStat> FixedStats { get; private set; }

    /// <summary>
    /// Randomized stats
    /// </summary>
    public List<MasterStat> RandomizedStats { get; private set; }

    /// <summary>
    /// Get place description
    /// </summary>
    public string GetPlace { get; private set; }

    /// <summary>
    /// Image icon
    /// </summary>
    public long IconId { get; private set; }

    /// <summary>
    /// Image art
    /// </summary>
    public long ImageArt { get; set; }

    /// <summary>
    /// Contain a sub category
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool ContainSubCategory(long id)
    {
        // Throws when SubCategories is null, unlike IsInCategories, which checks for null.
        return SubCategories.Contains(id);
    }

    public bool IsInCategories
    {
        get
        {
            // A null or empty Categories list counts as not in any category.
            if (Categories != null)
            {
                return Categories.Count > 0;
            }
            return false;
        }
    }
}
