using UnityEngine.UI;

/// <summary>
/// The arena's claimed reward: the grade reached and the packages received, as the arena's
/// controller set them before the popup showed.
/// </summary>
public class PopupArenaClaimRewardView : PopupArenaClaimRewardViewBase
{
    public Text txtTitle;
    public Text txtContent;

    public override void AfterBind()
    {
        base.AfterBind();
        SetText(txtTitle, PopupArenaClaimReward.Title);
        SetText(txtContent, PopupArenaClaimReward.Content);
    }
}
