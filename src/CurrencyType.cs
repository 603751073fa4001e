/// <summary>
/// Lists the currency kinds, with None as the default zero value.
/// </summary>
public enum CurrencyType
{
    None,
    BoughtRuby,
    Ruby,
    Stamina,
    CastlePoint,
    Ticket,
    Gold,
    Other,
    Package,
    Key,
    Topaz,
    Exp,
    Honor
}
