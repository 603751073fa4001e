/// <summary>
/// A shop package listing with price, currency, image and an optional detail page; HasDetail is
/// true only when PageId is above zero.
/// </summary>
public class MasterOtherShopPackage : MasterModel
{
    public string Title { get; set; }
    public string Description { get; set; }
    public int Priority { get; set; }
    public OtherShopType Type { get; set; }
    public CurrencyType MoneyType { get; set; }
    public int Price { get; set; }
    public long Image { get; set; }
    public long PageId { get; set; }
    public bool HasDetail => PageId > 0;
}
