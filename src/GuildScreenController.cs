/*
 * Handles the commands of the main guild screen. Most handlers run a guild action object and, in
 * its completion callback, copy returned data onto the screen view model or raise a GuildEvent
 * such as "UpdateScreenStatus" so listeners refresh. The two icon flows open
 * GuildIconPopupViewModel with a mode and a CallbackOk that GuildIconPopupController calls once
 * the choice is applied. The change mode sends ChangeGuildIconAction, while the create mode only
 * stores the icon for a guild that is still being created. Level-up passes through
 * GuildLevelUpConfirmViewModel, whose yes answer calls LevelUp.
 */
using uFrame.Kernel;

public class GuildScreenController : GuildScreenControllerBase
{
    public GuildScreenController()
    {
    }

    public override void InitializeGuildScreen(GuildScreenViewModel viewModel)
    {
        base.InitializeGuildScreen(viewModel);
    }

    public override void ShowPopupSelectIcon(GuildScreenViewModel viewModel)
    {
        base.ShowPopupSelectIcon(viewModel);

        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof (GuildIconPopupViewModel),
            BeforeShow = model =>
            {
                // GuildScreen is set before ExecuteUpdateCurrentIcon, because UpdateCurrentIcon
                // reads GuildScreen.GuildInfo.Icon.
                GuildIconPopupViewModel popupViewModel = (GuildIconPopupViewModel) model;
                popupViewModel.GuildScreen = viewModel;
                popupViewModel.PopupType = IconPopupType.ChangeGuildIcon;
                popupViewModel.ExecuteUpdateCurrentIcon();
                // GuildIconPopupController.ChangeIcon writes SelectedIcon and then calls this.
                popupViewModel.CallbackOk = () =>
                {
                    ChangeGuildIconAction action = new ChangeGuildIconAction {IconId = popupViewModel.SelectedIcon};
                    action.Execute(() =>
                    {
                        // The screen keeps the old icon until the action's completion callback
                        // runs.
                        viewModel.Icon = popupViewModel.SelectedIcon;
                    });
                };
            },
            BeforeClose = closeCommand =>
            {
                // BeforeClose hands over the popup model, and the cast skips hiding when it is
                // some other type.
                var popUp = closeCommand as GuildIconPopupViewModel;

                if (popUp != null)
                {
                    popUp.ExecuteHidePopUp();
                }
            }
        });
    }

    public override void SelectCreateIcon(GuildScreenViewModel viewModel)
    {
        base.SelectCreateIcon(viewModel);
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(GuildIconPopupViewModel),
            BeforeShow = model =>
            {
                GuildIconPopupViewModel popupViewModel = (GuildIconPopupViewModel) model;
                popupViewModel.GuildScreen = viewModel;
                // CreateGuild mode makes GuildIconPopupController.OnOk apply the choice without a
                // price confirmation.
                popupViewModel.PopupType = IconPopupType.CreateGuild;
                popupViewModel.CallbackOk = () =>
                {
                    // This only records the choice on the screen and sends no request.
                    viewModel.CreateGuildIcon = popupViewModel.SelectedIcon;
                };

                // Current markers are cleared because there is no existing guild icon. IsSelected
                // is left alone, so an earlier pick stays highlighted.
                foreach (SelectIconItemViewModel item in popupViewModel.ListIcon)
                {
                    item.IsCurrent = false;
                }

                popupViewModel.CurrentIcon = 0;
                popupViewModel.ExecuteUpdateUi();
            },
            BeforeClose = closeCommand =>
            {
                var popUp = closeCommand as GuildIconPopupViewModel;

                if (popUp != null)
                {
                    popUp.ExecuteHidePopUp();
                }
            }
        });
    }

    public override void AutoJoinGuild(GuildScreenViewModel viewModel)
    {
        base.AutoJoinGuild(viewModel);
        // A player already in a guild gets a message, and no join request is sent.
        if (Service<GuildService>.Instance.IsInGuild())
        {
            Service<GuildService>.Instance.ShowMessage(Localize.Get("ALREADY_IN_GUILD"), null);
            return;
        }
        
        AutoJoinGuildAction action = new AutoJoinGuildAction();
        action.Execute(() =>
        {
            EventNotifier<GuildEvent>.Instance.Notify("UpdateScreenStatus");
        });
    }

    public override void UpdateAbout(GuildScreenViewModel viewModel)
    {
        base.UpdateAbout(viewModel);
        Service<GuildService>.Instance.ChangeAbout(viewModel.About);
    }

    public override void UpdateNotice(GuildScreenViewModel viewModel)
    {
        base.UpdateNotice(viewModel);
        Service<GuildService>.Instance.ChangeNotice(viewModel.Notice);
    }

    public override void LeaveGuild(GuildScreenViewModel viewModel)
    {
        base.LeaveGuild(viewModel);
        LeaveGuildAction action = new LeaveGuildAction();
        action.Execute(() =>
        {
            uFrameKernel.Instance.Publish(new ClearScreenHistoryCommand
            {
                ContentType = typeof(CastleRushScreenViewModel)
            });
            
            EventNotifier<GuildEvent>.Instance.Notify("UpdateScreenStatus");
            EventNotifier<GuildEvent>.Instance.Notify("LeaveGuildSuccess");
        });
    }

    public override void GuildDelete(GuildScreenViewModel viewModel)
    {
        base.GuildDelete(viewModel);

        DisbandGuildAction action = new DisbandGuildAction();
        action.Execute(() =>
        {
            // Clears the remembered create-guild icon so a later create form starts without a
            // stale choice.
            viewModel.CreateGuildIcon = 0;
            EventNotifier<GuildEvent>.Instance.Notify("UpdateScreenStatus");
        });
    }

    public override void GuildLevelUp(GuildScreenViewModel viewModel)
    {
        base.GuildLevelUp(viewModel);
        
        // Example: at level 3 the popup shows 3 to 4 with the price from
        // GetLevelUpRequirePoint(4). newLevel is captured, so a yes answer requests level 4 even
        // if GuildInfo has changed meanwhile.
        int curLevel = viewModel.GuildInfo.Level;
        int newLevel = curLevel + 1;
        Publish(new OpenPopupCommand()
        {
            ContentType = typeof(GuildLevelUpConfirmViewModel),
            OnCreatedViewModel = model =>
            {
                GuildLevelUpConfirmViewModel vm = (GuildLevelUpConfirmViewModel) model;
                vm.Level1 = curLevel;
                vm.Level2 = newLevel;
                vm.Price = Service<GuildService>.Instance.GetLevelUpRequirePoint(newLevel);
                vm.OnYesAction = () => { LevelUp(viewModel, newLevel);};
            }
        });
    }

    private void LevelUp(GuildScreenViewModel viewModel, int newLevel)
    {
        LevelUpGuildAction action = new LevelUpGuildAction
        {
            NewLevel = newLevel
        };

        // The screen's GuildInfo is replaced by the guild data the action returns.
        action.Execute(guildInfo => { viewModel.GuildInfo = guildInfo; });
    }

    public override void UpdateAutoAccept(GuildScreenViewModel viewModel)
    {
        base.UpdateAutoAccept(viewModel);
        SetGuildPublicAction action = new SetGuildPublicAction();

        // Reads GuildInfo back from GuildService after the action, rather than taking a value from
        // the callback.
        action.Execute(() => { viewModel.GuildInfo = Service<GuildService>.Instance.GuildInfo; });
    }

    public override void GuildDelegate(GuildScreenViewModel viewModel)
    {
        base.GuildDelegate(viewModel);
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(GuildDelegatePopupViewModel),
            OnCreatedViewModel = model =>
            {
                GuildDelegatePopupViewModel vm = (GuildDelegatePopupViewModel) model;
                vm.GuildScreen = viewModel;
            }
        });
    }

    public override void CheckGuildName(GuildScreenViewModel viewModel)
    {
        base.CheckGuildName(viewModel);
        Service<GuildService>.Instance.CheckGuildName(viewModel.CreateGuildName);
    }

    public override void UpdateDelegate(GuildScreenViewModel viewModel)
    {
        base.UpdateDelegate(viewModel);
        // Sends the opposite of the current DelegateOn flag, then replaces MemberInfo with the
        // member data returned.
        bool status = !viewModel.MemberInfo.DelegateOn;
        Service<GuildService>.Instance.DelegateOnOff(status, mineMember => { viewModel.MemberInfo = mineMember; });
    }

    public override void ShowReward(GuildScreenViewModel viewModel)
    {
        base.ShowReward(viewModel);
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof (GuildRewardPopupViewModel)
        });
    }

    public override void CollectReward(GuildScreenViewModel viewModel)
    {
        base.CollectReward(viewModel);
        CollectGuildRewardAction action = new CollectGuildRewardAction();
        // With a null callback, nothing on the screen is updated here after collecting.
        action.Execute(null);
    }

    public override void CheckNotification(GuildScreenViewModel viewModel)
    {
        base.CheckNotification(viewModel);
    }

    public override void ResignSubLeader(GuildScreenViewModel viewModel)
    {
        base.ResignSubLeader(viewModel);
        ResignSubMasterAction action = new ResignSubMasterAction();
        action.Execute(() =>
        {
            EventNotifier<GuildEvent>.Instance.Notify("UpdateScreenStatus");
        });
    }

    public override void CheckShowGuildNewbie(GuildScreenViewModel viewModel)
    {
        base.CheckShowGuildNewbie(viewModel);

        // The view counter is raised through UpdateUserMeta, and ExecuteShowNewbiePopup is handed
        // over alongside the increment.
        if (Service<GuildService>.Instance.CanShowGuildNewbie())
        {
            Service<UserMetaService>.Instance.UpdateUserMeta(userMeta => userMeta.ShowGuildNewbieCount++,
                viewModel.ExecuteShowNewbiePopup);
        }
    }

    public override void OpenCastleRush(GuildScreenViewModel viewModel)
    {
        base.OpenCastleRush(viewModel);
        
        OpenCastleRushAction action = new OpenCastleRushAction();
        action.Execute(null);
    }

    public override void ShowNewbiePopup(GuildScreenViewModel viewModel)
    {
        base.ShowNewbiePopup(viewModel);
        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand
        {
            Title = Localize.Get("Guild_Join_NewBie_Confirm_Title"),
            Content = Localize.Get("Guild_Join_NewBie_Confirm_Content"),
            TextYes = Localize.Get("Guild_Join_NewBie_Confirm_Yes"),
            TextNo = Localize.Get("Guild_Join_NewBie_Confirm_No"),
            CallbackYes = () =>
            {
                // Only a yes answer joins. No does nothing beyond the popup's own handling.
                var pb = new JoinGuildNewbieAction();
                pb.Execute(() => { EventNotifier<GuildEvent>.Instance.Notify("UpdateScreenStatus"); });
            },
        });
    }
}
