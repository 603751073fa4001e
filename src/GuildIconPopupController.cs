/*
 * Drives the guild icon picker popup. On initialization it asks GuildService for the icon ids and
 * adds one SelectIconItemViewModel per id to ListIcon, each linked back to the popup.
 * UpdateCurrentIcon flags the item that matches the guild's present icon. OnOk either routes a
 * paid change through a second confirmation popup or applies the choice directly. Each path ends
 * in ChangeIcon, which reads the selection back from the items' IsSelected flags, runs the popup's
 * CallbackOk and closes the popup.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;

public class GuildIconPopupController : GuildIconPopupControllerBase
{
    public GuildIconPopupController()
    {
    }

    public override void InitializeGuildIconPopup(GuildIconPopupViewModel viewModel)
    {
        base.InitializeGuildIconPopup(viewModel);
        // Items are added only inside this callback, so ListIcon holds them only once
        // GetListGuildIcon has invoked it with the list.
        Service<GuildService>.Instance.GetListGuildIcon(delegate (List<long> list)
        {
            foreach (long icon in list)
            {
                SelectIconItemViewModel item = this.CreateViewModel<SelectIconItemViewModel>();
                item.Icon = icon;
                item.IconPopup = viewModel;
                viewModel.ListIcon.Add(item);
            }
        });
    }

    public override void UpdateCurrentIcon(GuildIconPopupViewModel viewModel)
    {
        base.UpdateCurrentIcon(viewModel);
        foreach (SelectIconItemViewModel item in viewModel.ListIcon)
        {
            // Example: with guild icon 5 and items 3, 5, 7, only item 5 ends up current and
            // selected, and CurrentIcon and SelectedIcon become 5. If no item matches, every flag
            // is cleared and both popup fields keep their earlier values.
            bool current = item.Icon == viewModel.GuildScreen.GuildInfo.Icon;
            item.IsCurrent = current;
            item.IsSelected = current;
            if (current)
            {
                viewModel.CurrentIcon = item.Icon;
                viewModel.SelectedIcon = item.Icon;
            }
        }

        // The view is refreshed once, after all flags are set.
        viewModel.ExecuteUpdateUi();
    }

    public override void OnOk(GuildIconPopupViewModel viewModel)
    {
        base.OnOk(viewModel);
        // Only the change-guild-icon mode asks for confirmation and a price. Any other mode, such
        // as the create-guild mode, applies the choice at once.
        if (viewModel.PopupType == IconPopupType.ChangeGuildIcon)
        {
            long currentIcon = viewModel.GuildScreen.GuildInfo.Icon;
            long newIcon = GetSelectedIcon(viewModel);
            // Choosing the icon already in use does nothing, and the popup stays open.
            if (newIcon != currentIcon)
            {
                uFrameKernel.Instance.Publish(new OpenPopupCommand()
                {
                    ContentType = typeof(GuildConfirmIconPopupViewModel),
                    OnCreatedViewModel = model =>
                    {
                        GuildConfirmIconPopupViewModel vm = (GuildConfirmIconPopupViewModel)model;
                        // Icon1 is read from the guild when the confirmation popup is created, not
                        // when OK was pressed.
                        vm.Icon1 = viewModel.GuildScreen.GuildInfo.Icon;
                        vm.Icon2 = newIcon;
                        vm.Cost = Service<GuildService>.Instance.GetUpdateIconPrice();
                        vm.OnYesAction = () =>
                        {
                            // Affordability is checked when the player answers yes. If it fails,
                            // both popups stay open and the shop prompt appears over them.
                            if (Service<GuildService>.Instance.CanUpdateIcon())
                            {
                                // ChangeIcon closes the icon popup first, then the confirmation
                                // popup is closed.
                                ChangeIcon(viewModel);
                                Publish(new ClosePopupCommand()
                                {
                                    ContentType = typeof(GuildConfirmIconPopupViewModel)
                                });
                            }
                            else
                            {
                                OpenShop();
                            }
                        };
                    }
                });
            }
        }
        else
        {
            ChangeIcon(viewModel);
        }
    }

    private void OpenShop()
    {
        string title = Localize.Get("NotEnoughRubyTitle");
        string message = Localize.Get("NotEnoughRubyMessage") + "\n" + Service<GuildService>.Instance.GetUpdateIconPrice();
        Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Ruby, title, message);
    }

    private long GetSelectedIcon(GuildIconPopupViewModel viewModel)
    {
        foreach (SelectIconItemViewModel item in viewModel.ListIcon)
        {
            if (item.IsSelected)
            {
                return item.Icon;
            }
        }

        // Returns 0 when no item is flagged as selected.
        return 0;
    }

    private void ChangeIcon(GuildIconPopupViewModel viewModel)
    {
        // The selection is read again at this point, so CallbackOk sees whichever item is flagged
        // when the change is applied.
        viewModel.SelectedIcon = GetSelectedIcon(viewModel);
        viewModel.CallbackOk();
        Publish(new ClosePopupCommand()
        {
            ContentType = typeof(GuildIconPopupViewModel)
        });
    }

    public override void OnCancel(GuildIconPopupViewModel viewModel)
    {
        base.OnCancel(viewModel);
        Publish(new ClosePopupCommand()
        {
            ContentType = typeof(GuildIconPopupViewModel)
        });
    }
}
