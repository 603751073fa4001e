/// <summary>
/// Config categories, comparison operators for constraints and a frame rate mode.
/// </summary>
public enum ConfigType
{
    None = 0,
    DefaultUserInfo = 1,
    EquipUpgrade = 2,
    Battle = 3,
    PlayerLevelUp = 4,
}

/// <summary>
/// Each member has a fixed explicit value, so reordering members keeps their numbers.
/// </summary>
public enum ConstraintType
{
    NONE = 0,
    LESS_THAN = 1,
    EQUAL_TO = 2,
    NOT_EQUAL_TO = 3,
    GREATER_THAN = 4,
    LESS_THAN_OR_EQUAL = 5,
    GREATER_THAN_OR_EQUAL = 6,
}

public enum FpsMode
{
    Low,
    High
}
