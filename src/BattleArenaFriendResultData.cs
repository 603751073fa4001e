/// <summary>
/// Friend arena battle result that adds nothing to the shared BattleResultData fields.
/// </summary>
public class BattleArenaFriendResultData : BattleResultData
{
}
