using System.Collections.Generic;

/// <summary>
/// MasterGacha lottery group
/// </summary>
public class MasterGachaGroup : MasterModel
{
    /// <summary>
    /// A tab of gachas ordered by Priority, with optional limited draws.
    /// </summary>
    public MasterGachaGroup() { }

    /// <summary>
    /// 000008 3    INT32    name
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// 0001E4 16    INT32    name
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// 0001EC 17    INT32    priority
    /// </summary>
    public int Priority { get; set; }

    /// <summary>
    /// 0001F4 18    INT32    tab_image
    /// </summary>
    public long TabImage { get; set; }

    /// <summary>
    /// Page that holds this group.
    /// </summary>
    public long PageId { get; set; }

    /// <summary>
    /// Ids of the gachas in this group.
    /// </summary>
    public List<long> Gachas { get; set; }

    /// <summary>
    /// Type
    /// </summary>
    public GachaResultType Type { get; set; }

    /// <summary>
    /// Start date
    /// </summary>
    public long StartDate { get; set; }

    /// <summary>
    /// End date
    /// </summary>
    public long EndDate { get; set; }

    /// <summary>
    /// Banner image
    /// </summary>
    public long Banner { get; set; }

    /// <summary>
    /// Gacha banner
    /// </summary>
    public List<GachaBannerItem> Items { get; set; }

    /// <summary>
    /// Is use limited
    /// </summary>
    public bool Limited { get; set; }

    /// <summary>
    /// Number of limited time
    /// </summary>
    public int LimitedNumber { get; set; }
}
