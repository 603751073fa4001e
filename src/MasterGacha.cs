using System.Collections.Generic;

/// <summary>
/// MasterGacha lottery
/// </summary>
public class MasterGacha : MasterModel
{
    /// <summary>
    /// One draw option with its price, campaign prices and packages.
    /// </summary>
    public MasterGacha() { }

    /// <summary>
    /// Gacha name
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Description
    /// </summary>
    public string Description { get; private set; }

    /// <summary>
    /// Result type
    /// </summary>
    public GachaResultType GachaType { get; set; }

    /// <summary>
    /// PayType
    /// </summary>
    public CurrencyType PayType { get; set; }

    /// <summary>
    /// Is batch
    /// </summary>
    public bool IsBatch { get; set; }

    /// <summary>
    /// Is use Bought Ruby
    /// </summary>
    public bool IsUseBoughtRuby { get; set; }

    /// <summary>
    /// Batch quantity
    /// </summary>
    public int BatchQuantity { get; set; }

    /// <summary>
    /// Price
    /// </summary>
    public int Price { get; set; }

    /// <summary>
    /// Free for one times per day
    /// </summary>
    public bool Free1TimePerDay { get; set; }

    /// <summary>
    /// Campaign type
    /// </summary>
    public GachaCampaignType CampaignType { get; set; }

    /// <summary>
    /// First time price
    /// </summary>
    public GachaPrice FirstTimePrice { get; set; }

    /// <summary>
    /// Discount
    /// </summary>
    public GachaPrice DiscountPrice { get; set; }

    /// <summary>
    /// Limited time
    /// </summary>
    public GachaPrice LimitedTimePrice { get; set; }

    /// <summary>
    /// First time packages
    /// </summary>
    public List<MasterPackageItem> FirsTimePackages { get; set; }

    /// <summary>
    /// Packages
    /// </summary>
    public List<MasterPackageItem> Packages { get; set; }
}
