/// <summary>
/// What a tap on a banner opens.
/// </summary>
public enum BannerAction
{
    None = 0,
    GachaEquip,
    GachaHero,
    ShopRuby,
    ShopGold,
    ShopTopaz,
    ShopCRP,
    ShopTicket,
    ShopOther,
    Page,
    OpenScene,
    OpenDialog,
    OpenWeb
}
