/*
 * Describes a shop package: prices in several currencies, purchase and time limits, reset flags
 * and contents. HasDetail and OnePrice derive display values from the stored fields without
 * changing them.
 */
using System.Collections.Generic;

public class MasterShopPackage : MasterModel
{
    public MasterShopPackage()
    {
    }

    public string Title { get; set; }

    public string Description { get; set; }

    public int Priority { get; set; }

    public ShopTabType Tab { get; set; }

    public int RubyPrice { get; set; }

    public bool MustUseBoughtRuby { get; set; }

    public int GoldPrice { get; set; }

    public int TopazPrice { get; set; }

    public int HonorPrice { get; set; }

    public int CRPointPrice { get; set; }

    public bool LimitTime { get; set; }

    public long LimitTimeFrom { get; set; }

    public long LimitTimeTo { get; set; }

    public bool LimitPurchase { get; set; }

    public int NumberPerUser { get; set; }

    public long NumberPerAll { get; set; }

    public bool DailyReset { get; set; }

    public bool MonthlyReset { get; set; }

    public List<long> Filters { get; set; }

    public int Gold { get; set; }

    public List<CommonItem> Items { get; set; }

    public List<CommonItem> SummonTickets { get; set; }

    public List<CommonItem> Tickets { get; set; }

    public long Image { get; set; }

    public long PageId { get; set; }

    /// <summary>
    /// True only for a positive PageId; 0 or a negative id means there is no detail page.
    /// </summary>
    public bool HasDetail => PageId > 0;

    /// <summary>
    /// Picks one price by a fixed order (Ruby, Gold, Honor, Topaz, then CRPointPrice reported as
    /// CastlePoint) and takes the first one above 0. Example: RubyPrice 0, GoldPrice 500 and
    /// HonorPrice 20 give (Gold, 500). Honor is checked before Topaz even though Topaz is declared
    /// first.
    /// </summary>
    public KeyValuePair<CurrencyType, int> OnePrice
    {
        get
        {
            if (RubyPrice > 0)
            {
                return new KeyValuePair<CurrencyType, int>(CurrencyType.Ruby, RubyPrice);
            }

            if (GoldPrice > 0)
            {
                return new KeyValuePair<CurrencyType, int>(CurrencyType.Gold, GoldPrice);
            }

            if (HonorPrice > 0)
            {
                return new KeyValuePair<CurrencyType, int>(CurrencyType.Honor, HonorPrice);
            }

            if (TopazPrice > 0)
            {
                return new KeyValuePair<CurrencyType, int>(CurrencyType.Topaz, TopazPrice);
            }

            if (CRPointPrice > 0)
            {
                return new KeyValuePair<CurrencyType, int>(CurrencyType.CastlePoint, CRPointPrice);
            }

            // With no positive price, the result pairs Ruby with RubyPrice, which is then 0 or
            // below.
            return new KeyValuePair<CurrencyType, int>(CurrencyType.Ruby, RubyPrice);
        }
    }
}
