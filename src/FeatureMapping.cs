/// <summary>
/// Screens that a feature mapping can point to, with NONE as zero.
/// </summary>
public enum FeatureMapping
{
    NONE = 0,
    ShopMenu = 1,
    Gacha = 2,
    GachaResult = 3,
}
