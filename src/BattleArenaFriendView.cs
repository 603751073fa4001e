/// <summary>
/// Overrides both arena checks with empty bodies, so neither check runs any work here.
/// </summary>
public class BattleArenaFriendView : BattleArenaFriendViewBase
{
    protected override void CheckArenaStartBattle()
    {
    }

    protected override void CheckForEachSecond()
    {
    }
}
