/*
 * Formats one reward tier. The check-in threshold goes into one label. The gold amount, formatted
 * by the castle-rush service, goes into a reward line that also includes stamina when there is
 * any.
 */
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

public class GuildRewardRowView : GuildRewardRowViewBase
{
    //Add UI references here

    //UI Reference (do not delete this comment)
    public Text txtCheckIn;

    public Text txtTextReward;

    public override void RewardChanged(MasterGuildReward arg1)
    {
        txtCheckIn.text = string.Format(Localize.Get("GUILD_REWARD_ROW_CHECK_IN"), arg1.From);
        var coin = Service<CastleRushService>.Instance.FormatScore(arg1.Gold);

        // Stamina of 0 or less picks the gold-only template. A positive value, such as 5, picks
        // the second template with the coin text then 5.
        txtTextReward.text = arg1.Stamina > 0 ? string.Format(Localize.Get("GUILD_REWARD_ROW_CONTENT_2"), coin, arg1.Stamina) : string.Format(Localize.Get("GUILD_REWARD_ROW_CONTENT_1"), coin);
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
