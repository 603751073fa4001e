/// <summary>
/// The bad statuses a skill can put on or take off a hero, in the order of ImmuneBadStatus; All
/// stands for every one of them.
/// </summary>
public enum BadStatusType : int
{
    None,
    Darkness,
    Fear,
    Sleep,
    Frozen,
    Tiedup,
    Confuse,
    Stun,
    Bleeding,
    Burn,
    Curse,
    Poison,
    All
}
