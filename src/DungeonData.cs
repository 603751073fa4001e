/// <summary>
/// Dungeon event, dungeon kind and reward category enums.
/// </summary>
public enum DungeonEventType
{
    Boss,
    Item,
    Char,
    Special
}

public enum DungeonType
{
    Weekly,
    Event
}

public enum DungeonRewardType
{
    All,
    Strengthen,
    Material
}
