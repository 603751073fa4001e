/// <summary>
/// The arena friend battle's win popup: its box opened, it closes and the reward follows, whose next
/// goes on to the social screen (BattleRewardView).
/// </summary>
public class BattleArenaFriendWinView : BattleArenaFriendWinViewBase
{
    public override void ClosePopup()
    {
        Publish(new ClosePopupCommand(){ContentViewName = "BattleArenaFriendWinView"});
    }

    public override void CheckGoContinueOrOpenRewardExecuted(CheckGoContinueOrOpenRewardCommand command)
    {
        OpenReward();
    }
}
