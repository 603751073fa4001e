/// <summary>
/// Notice categories with explicit values from 0 to 9, and an event progress status.
/// </summary>
public enum CategoryTypeEnum
{
    NONE = 0,
    EVENT = 1,
    BUG = 2,
    CAMPAIGN = 3,
    UPDATE = 4,
    MAINTENANCE = 5,
    IMPORTANT = 6,
    GACHA = 7,
    ADVENT = 8,
    OTHER = 9,
}

public enum EventStatusType
{
    New,
    Going,
    Completed,
    Done
}
