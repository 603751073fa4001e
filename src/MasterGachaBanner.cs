using System.Collections.Generic;


/// <summary>
/// MasterGacha lottery
/// </summary>
public class MasterGachaBanner : MasterModel
{
    /// <summary>
    /// Banner for a gacha, shown between StartDate and EndDate.
    /// </summary>
    public MasterGachaBanner() { }

    /// <summary>
    /// Gacha name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Gacha type: have two value: Lottery and LotteryGroup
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
}
