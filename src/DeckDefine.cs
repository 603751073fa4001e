/// <summary>
/// Enums for deck screen mode, deck kind, the battle deck's selection state and a slot's change.
/// </summary>
public enum DeckControlType
{
    None,
    HeroDeck,
    HeroDeckBattlePrepare
}

public enum DeckType
{
    Normal,
    Raid,
    Multi
}

public enum HeroBattleDeckState
{
    Idle,
    SelectFromDeck,
    SelectFromBox
}

public enum HeroDeckSlotState
{
    Remove,
    Add,
    None,
    Set
}
