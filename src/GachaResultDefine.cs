/// <summary>
/// Result kinds and display steps for a gacha result screen.
/// </summary>
public enum GachaResultType
{
    Hero,
    Equip,
    Misc,
    AdditionalAvatar
}

public enum GachaResultStep
{
    Init,
    Confirm,
    Effect,
    Result
}
