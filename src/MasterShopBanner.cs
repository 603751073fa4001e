/// <summary>
/// Plain data for a shop banner: name, description, the shop tab it belongs to and a banner id.
/// </summary>
public class MasterShopBanner : MasterModel
{
    public MasterShopBanner()
    {
    }

    public string Name { get; set; }

    public string Description { get; set; }

    public ShopTabType Tab { get; set; }

    public long Banner { get; set; }
}
