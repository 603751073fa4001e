/*
 * Enums for hero icon status, bag state, box sort mode, data source, sort key and label, plus a
 * predicate delegate over UserHero.
 */
using System;

public enum HeroIconStatusType
{
    Normal,
    Selected,
    Disabled,
    Checked
}

public enum HeroInBagType
{
    Normal,
    Selected,
    Used
}

/// <summary>
/// HeroChecker lets a caller supply any test over a UserHero that returns true or false.
/// </summary>
public delegate bool HeroChecker(UserHero hero);

public enum HeroBoxSortType
{
    Other,
    LevelUp,
    Sell
}

public enum HeroIconDataType
{
    UserHero,
    MasterHero
}

public enum HeroSortType
{
    None,
    Rarity,
    Level,
    HP,
    Speed,
    Attack,
    Defence,
    ReceivedDate,
    Attribute
}

public enum HeroIconLabelStatus
{
    None,
    Exp,
    Gold,
    Topaz,
    Overlimit
}
