using UnityEngine;

/// <summary>
/// <para>
/// Interface of Campaign
/// </para>
/// </summary>
public class BattleCampaignViewBase : BattleNotLimitTimeView
{
    /// <summary>
    /// View base for campaign battles, with a typed view model accessor over the battle view
    /// without a time limit.
    /// </summary>
    public BattleCampaignViewBase()
    {
    }
    public BattleCampaignViewModel BattleCampaign
    {
        get
        {
            return ((BattleCampaignViewModel)(_viewModel));
        }
    }
}
