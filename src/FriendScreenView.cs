using TMPro;

/// <summary>
/// A player's friend screen: while the wait for the next honor runs it shows the time left in
/// place of the send button.
/// </summary>
public class FriendScreenView : FriendScreenViewBase
{
    public TextMeshProUGUI RemainHonorTime;
    public ObjectSwitcher HonorSwitcher;

    /// <summary>
    /// A positive remaining time shows the countdown; zero shows the send button.
    /// </summary>
    public override void RemainSendPointTimeChanged(long arg1)
    {
        base.RemainSendPointTimeChanged(arg1);
        if (arg1 > 0)
        {
            RemainHonorTime.text = Formatter.FormatDeltaTime(arg1);
            HonorSwitcher.Switch("RemainTime");
        }
        else
            HonorSwitcher.Switch("SendHonor");
    }
}
