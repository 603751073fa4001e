/// <summary>
/// Hero type, damage subtype, usage purpose, holy water size, fusion mode, hero pattern and slot
/// expansion enums.
/// </summary>
public enum HeroType
{
    /// <summary>
    /// None takes 0 implicitly; Magic is declared after Defence but holds 2 while Defence holds 3,
    /// so numeric order differs from declaration order.
    /// </summary>
    None,
    Attack = 1,
    Defence = 3,
    Magic = 2,
    Support = 4,
    Balanced = 5,
    Rainbow = 6
}

public enum HeroSubType
{
    Physic,
    Magic
}

public enum HeroUsageType
{
    ForExp,
    ForSell,
    ForExpandAll,
    ForExpandNormal,
    ForExpandSpecial,
    ForOverlimitAll,
    ForOverlimitNormal,
    ForOverlimitSpecial
}

public enum HolyWaterType
{
    HolyWaterSmall = 0,
    HolyWaterNormal = 1,
    HolyWaterBig = 2,
    HolyWaterRainbow = 3
}

public enum CharFusionType
{
    CharFusion,
    CharOverLimit
}

public enum CustomHeroPattern
{
    None,
    ForOverlimit,
    ForExpand,
    All
}

public enum ExpandSlotType
{
    Hero,
    HeroMaterial
}
