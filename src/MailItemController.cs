/*
 * Fills a mail row's display fields from its Master mail record and opens follow-up screens.
 * LoadMailItemData copies the title, subject and sender avatar, and derives the reward text, icon,
 * mail type and remaining time through MailService. ShowSummonTicketReward claims the mail's
 * summon ticket through RewardService. It then publishes a hero screen or an item reward popup,
 * depending on the result type. ShowMailConfirmPopup builds a confirmation view model and
 * publishes it as a popup.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using System.Collections.Generic;

using UnityEngine;

public class  MailItemController : MailItemControllerBase {
    
    public override void LoadMailItemData(MailItemViewModel viewModel) {
        base.LoadMailItemData(viewModel);
        
        viewModel.ReciveResource = viewModel.Master.Title;
        viewModel.FeatureName = viewModel.Master.Subject;
        viewModel.RewardName = MailService.FormatRewardInMail(viewModel.Master.Reward);
        viewModel.ReciveResourceIcon = viewModel.Master.SenderAvatarId;
        viewModel.RewardIcon = MailService.GetRewardIconId(viewModel.Master.Reward);
        // Remaining time is the expiry stamp minus the current stamp: an expiry of 1000 at a
        // current stamp of 400 gives 600, and mail past its expiry gives a negative value.
        viewModel.ExpireTime = viewModel.Master.ExpireTime - TimeHelper.CurrentTimeStamp();
        viewModel.Type = MailService.GetMailTypeByReward(viewModel.Master.Reward);
    }

    public override void ShowSummonTicketReward(MailItemViewModel viewModel)
    {
        base.ShowSummonTicketReward(viewModel);
        var mail = viewModel.Master;
        // The sender type is mapped through GameDefine.SenderToLabel before it is passed with the
        // reward's item id.
        var summonTicketRewardItem = Service<RewardService>.Instance.ReceiveSummonTicket(mail.Reward.ItemId,
            GameDefine.SenderToLabel(mail.SenderType));
        
        if (summonTicketRewardItem.Type == RewardType.Hero)
        {
            uFrameKernel.Instance.Publish(new OpenScreenCommand
            {
                ContentType = typeof(ShowNewHeroViewModel),
                OnCreatedViewModel = vm =>
                {
                    var viewModelObject = vm as ShowNewHeroViewModel;
                    // The as cast and null check skip the assignment when the created view model
                    // is of another type.
                    if (viewModelObject != null)
                    {
                        viewModelObject.UserHero = (UserHero)summonTicketRewardItem.RewardObject.Reward;
                    }
                }
            });
        }
        else
        {
            // The single reward is wrapped in a one-element list because the popup's Rewards
            // property takes a list.
            var rewards = new List<RecieveReward> { summonTicketRewardItem.RewardObject };

            uFrameKernel.Instance.Publish(new OpenPopupCommand
            {
                ContentType = typeof(ShowItemRewardViewModel),
                OnCreatedViewModel =
                    viewModelObject =>
                    {
                        ((ShowItemRewardViewModel)viewModelObject).Rewards = rewards;
                        ((ShowItemRewardViewModel)viewModelObject).RewardType =
                            summonTicketRewardItem.Type;
                    }
            });
        }
    }

    public override void ShowMailConfirmPopup(MailItemViewModel viewModel, MailItemViewModel arg)
    {
        base.ShowMailConfirmPopup(viewModel, arg);
        // The popup takes its subject from arg, the row's own mail when the row's button sends none,
        // and its reward from viewModel.
        var popupViewData =this.CreateViewModel<MailBoxConfirmViewModel>();
        popupViewData.FeatureName = (arg ?? viewModel).Master.Subject;
        popupViewData.RewardName = MailService.FormatRewardInMail(viewModel.Master.Reward);
        
        // Passes the prepared view model itself as ContentModel, unlike the other popups here,
        // which pass a ContentType to create.
        uFrameKernel.Instance.Publish(new OpenPopupCommand
        {
            ContentModel = popupViewData
        });
    }
}
