/*
 * Each Open…Tab override runs the base method, then executes LoadMailItemWithType for its own
 * type. That call stores the type in CurrentMailType and rebuilds the list through LoadMailItems,
 * filtering on each mail's reward type. ClaimAllMail sends CurrentMailType to the server and loads
 * that same type again, whether the request succeeds or fails.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;

/// <summary>
/// The mail box: fills its list with the unexpired mails of the open tab (or all of them), marks
/// the tabs that hold mails, and claims all mails of the open tab.
/// </summary>
public class MailBoxController : MailBoxControllerBase
{
    public override void InitializeMailBox(MailBoxViewModel viewModel)
    {
        base.InitializeMailBox(viewModel);
    }

    public override void OpenHonorTab(MailBoxViewModel viewModel)
    {
        base.OpenHonorTab(viewModel);
        viewModel.ExecuteLoadMailItemWithType(MailItemType.Honor);
    }

    public override void OpenRubyTab(MailBoxViewModel viewModel)
    {
        base.OpenRubyTab(viewModel);
        viewModel.ExecuteLoadMailItemWithType(MailItemType.Ruby);
    }

    public override void OpenGoldTab(MailBoxViewModel viewModel)
    {
        base.OpenGoldTab(viewModel);
        viewModel.ExecuteLoadMailItemWithType(MailItemType.Gold);
    }

    public override void OpenSummonTab(MailBoxViewModel viewModel)
    {
        base.OpenSummonTab(viewModel);
        viewModel.ExecuteLoadMailItemWithType(MailItemType.Summon);
    }

    public override void OpenOtherTab(MailBoxViewModel viewModel)
    {
        base.OpenOtherTab(viewModel);
        viewModel.ExecuteLoadMailItemWithType(MailItemType.Other);
    }

    public override void LoadMailItemWithType(MailBoxViewModel viewModel, MailItemType arg)
    {
        base.LoadMailItemWithType(viewModel, arg);
        // Stored before loading, so a claim-all and the reload after it use the open tab.
        viewModel.CurrentMailType = arg;
        LoadMailItems(viewModel, mail => MailService.GetMailTypeByReward(mail.Reward) == arg);
    }

    public override void LoadAllMailItem(MailBoxViewModel viewModel)
    {
        base.LoadAllMailItem(viewModel);
        // The filter lets every unexpired mail through. CurrentMailType stays unchanged, so a
        // later claim still uses the last tab's type.
        LoadMailItems(viewModel, mail => true);
    }

    /// <summary>
    /// Claims every mail of the open tab; the rewards show in the reward popup, and the list is
    /// loaded again.
    /// </summary>
    public override void ClaimAllMail(MailBoxViewModel viewModel)
    {
        base.ClaimAllMail(viewModel);
        // Disabled while the request runs; the reload in either callback enables it again if mails
        // remain.
        viewModel.ExecuteDisableButtonClaimAll();
        var request = new ClaimMailAllRequest { Type = viewModel.CurrentMailType };
        request.Request<ClaimMailResponse>(response =>
        {
            // The popup opens only when rewards came back; the count check keeps the first reward
            // in range for its type.
            if (response.RecieveRewards != null && response.RecieveRewards.Count > 0)
            {
                Publish(new OpenPopupCommand
                {
                    ContentType = typeof(ShowItemRewardViewModel),
                    OnCreatedViewModel = viewModelObject =>
                    {
                        ((ShowItemRewardViewModel)viewModelObject).Rewards = response.RecieveRewards;
                        ((ShowItemRewardViewModel)viewModelObject).RewardType = response.RecieveRewards[0].Type;
                    }
                });
            }
            viewModel.ExecuteLoadMailItemWithType(viewModel.CurrentMailType);
        }, error =>
        {
            // A failed claim still reloads the list, which resets the claim-all button to match
            // it.
            viewModel.ExecuteLoadMailItemWithType(viewModel.CurrentMailType);
        });
    }

    private void LoadMailItems(MailBoxViewModel viewModel, Func<UserMail, bool> filter)
    {
        var mailService = Service<MailService>.Instance;
        // Cleared first, so the rows come only from this load.
        viewModel.MailItems.Clear();
        foreach (var mail in mailService.GetAllMail())
        {
            if (mailService.IsMailExpire(mail) || !filter(mail))
                continue;
            var item = CreateViewModel<MailItemViewModel>();
            item.Master = mail;
            item.MailBoxRef = viewModel;
            item.ExecuteLoadMailItemData();
            viewModel.MailItems.Add(item);
        }

        if (viewModel.MailItems.Count > 0)
            viewModel.ExecuteEnableButtonClaimAll();
        else
            viewModel.ExecuteDisableButtonClaimAll();

        // Tab marks come from the mail service's count per type, not from the filtered list, so
        // every tab's mark is set on each load.
        foreach (MailItemType type in Enum.GetValues(typeof(MailItemType)))
        {
            if (mailService.CountMailByType(type) > 0)
                viewModel.ExecuteEnableNotification(type);
            else
                viewModel.ExecuteDisableNotification(type);
        }
    }
}
