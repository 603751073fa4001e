/// <summary>
/// Explicit values keep the gacha kind stable if it is stored or sent.
/// </summary>
public enum GachaType
{
    Hero = 0, // Triệu hồi anh hùng
    Equip = 1, // Triệu hồi trang bị
}

public enum GachaCampaignType
{
    Discount = 0,
    Limited = 1,
}

public enum GachaGroupSelect
{
    First = 0,
    Hero = 1,
    Equip = 2,
    None = 3,
}

/// <summary>
/// How a gacha pull is paid or triggered; None is the unset default.
/// </summary>
public enum GachaRunType
{
    None = 0,
    Normal = 1,
    Free1Time = 2,
    FirstTime = 3,
    Discount = 4,
    Limited = 5,
}
