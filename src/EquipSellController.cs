/*
 * Runs an equipment-selling screen: it loads the user's equips into reusable item view models,
 * tracks a capped list of selected copies, confirms the gold total in a popup, and sends a sell
 * request. A reload runs LoadComponents as a coroutine behind a waiting popup, and
 * LoadEquipBagAsyncDone closes that popup when the coroutine completes. Each bag item's select and
 * deselect commands go through the parent view model into SelectEquipToSell and
 * DeSelectEquipToSell. Each selected copy's deselect goes back to the bag item with the same equip
 * Id, which keeps the two lists paired by Id. SelectFlag is incremented after every change so
 * views bound to it refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class EquipSellController : EquipSellControllerBase
{
    #region Implement of abstract function
    public override void ReloadPageEquipSell(EquipSellViewModel viewModel)
    {
        // Call base
        base.ReloadPageEquipSell(viewModel);

        // Send event open waiting popup
        this.Publish(new OpenWaitingPopupCommand());

        // Create filter condition
        if (viewModel.SelectCondition == null)
        {
            // The condition is built only when none exists, so a filter set earlier survives later
            // reloads; the default starts from All() with the InLock and InUse flags turned off.
            var condition = EquipSelectCondition.All();
            condition.InLock = false;
            condition.InUse = false;
            viewModel.SelectCondition = condition;
        }

        // Reload
        Utilities.Dispose(viewModel.DisposableLoadEquips);
        viewModel.DisposableLoadEquips = Observable.FromCoroutine(() => this.LoadComponents(viewModel))
                                                   .Subscribe(i => { }, this.LoadEquipBagAsyncDone);
    }

    public override void StartSellEquips(EquipSellViewModel viewModel)
    {
        // Call base
        base.StartSellEquips(viewModel);

        // The check reads the IsSelect flags on the bag items rather than counting SelectedEquips.
        bool hasSelect = viewModel.Equips.Any(model => model.IsSelect);
        if (hasSelect)
        {
            // ConfirmGoldOk runs only if the user accepts the popup; the decline callback does
            // nothing.
            this.ShowPopupConfirmGold(viewModel, viewModel.GetTotalGold(), this.ConfirmGoldOk);
        }
        else
        {
            this.Publish(new OpenRetryPopupCommand { Content = Localize.Get("EQUIP_SELECT_ONE_MESSAGE") });
        }
    }

    public override void AddEquipSlot(EquipSellViewModel viewModel)
    {
        // Call base
        base.AddEquipSlot(viewModel);

        // Open screen to expand equip slots
        this.Publish(new OpenScreenCommand { ContentType = typeof(HeroExpandEquipViewModel) });
    }

    public override void SelectEquipToSell(EquipSellViewModel viewModel, EquipViewModel arg)
    {
        // Call base
        base.SelectEquipToSell(viewModel, arg);

        // Check data
        if (arg == null || viewModel.SelectedEquips == null)
        {
            Debug.LogError("SelectEquipToSell: Null arg");
            return;
        }

        // Add item
        int currentCount = viewModel.SelectedEquips.Count;
        // Once the cap is reached, the item is neither flagged nor added, but SelectFlag is still
        // incremented below so the view refreshes.
        if (currentCount < GameDefine.MaxEquipToSell)
        {
            // Set flag changed
            arg.IsSelect = true;

            // Create new view model
            var newItemViewModel = arg.Clone(true);
            // The copy shares UserEquip with the bag item, so every later lookup can match the two
            // by UserEquip.Id.
            newItemViewModel.UserEquip = arg.UserEquip; // not clone object, just reference

            // Listen event
            newItemViewModel.DeSelectEquip.Subscribe(com => this.OnRemoveSelectedEquip(viewModel, com.Sender as EquipViewModel));

            // Add to list
            viewModel.SelectedEquips.Add(newItemViewModel);
        }

        // Force unity update selected equips
        viewModel.SelectFlag++;
    }

    public override void DeSelectEquipToSell(EquipSellViewModel viewModel, EquipViewModel arg)
    {
        // Call base
        base.DeSelectEquipToSell(viewModel, arg);

        // Change status
        arg.IsSelect = false;

        // Find selected item
        EquipViewModel foundItemSelected = null;
        // Only the first copy with a matching Id is removed.
        foreach (var itemModel in viewModel.SelectedEquips)
        {
            if (itemModel.UserEquip.Id.Equals(arg.UserEquip.Id))
            {
                foundItemSelected = itemModel;
                break;
            }
        }

        // Remove selected
        if (foundItemSelected != null)
        {
            viewModel.SelectedEquips.Remove(foundItemSelected);
        }

        // Force unity update selected equips
        viewModel.SelectFlag++;
    }

    public override void UnselectAllEquip(EquipSellViewModel viewModel)
    {
        // Call base
        base.UnselectAllEquip(viewModel);

        // Each ExecuteDeSelectEquip on a copy goes through OnRemoveSelectedEquip and
        // DeSelectEquipToSell, which removes that copy, so the count drops on each pass.
        while (viewModel.SelectedEquips.Count > 0)
        {
            viewModel.SelectedEquips[0].ExecuteDeSelectEquip();
        }
    }
    #endregion

    #region Private methods
    /// <summary>
    /// This maps a copy back to its bag item by Id and deselects that item, so the IsSelect flag
    /// and the selected list change together.
    /// </summary>
    private void OnRemoveSelectedEquip(EquipSellViewModel viewModel, EquipViewModel arg)
    {
        // Find matched item
        foreach (var equipModel in viewModel.Equips)
        {
            if (equipModel.UserEquip.Id.Equals(arg.UserEquip.Id))
            {
                equipModel.ExecuteDeSelectEquip();
                break;
            }
        }
    }

    /// <summary>
    /// Existing Equips entries are reused in order, and VMFactory creates a new one only when none
    /// are left. For example, with 10 pooled entries and 7 user equips, 7 are reused and 3 are
    /// released below.
    /// </summary>
    IEnumerator LoadComponents(EquipSellViewModel viewModel)
    {
        // Clear selected
        Utilities.ClearListViewModel(viewModel.SelectedEquips);

        // Prepare data
        var selectedItems = new List<EquipViewModel>();
        var typeEquip = typeof(EquipViewModel);

        // Load all user equips
        var ls = Service<EquipService>.Instance.GetAllUserEquipsByOrder(viewModel.SortDirection);
        for (int i = 0; i < ls.Count; ++i)
        {
            var userEquip = ls[i];

            // Create new
            EquipViewModel showItem = viewModel.Equips.FirstOrDefault(x => x != null && !selectedItems.Contains(x));
            if (showItem == null)
            {
                showItem = VMFactory.Instance.GetModel(typeEquip) as EquipViewModel;
                viewModel.Equips.Add(showItem);

                // Only newly created entries are subscribed, so a reused entry never gets
                // duplicate handlers.
                showItem.SelectEquip.Subscribe(clickEvent => viewModel.ExecuteSelectEquipToSell(clickEvent.Sender as EquipViewModel));
                showItem.DeSelectEquip.Subscribe(clickEvent => viewModel.ExecuteDeSelectEquipToSell(clickEvent.Sender as EquipViewModel));
            }

            // Set data
            showItem.IsSelect = false;
            showItem.UserEquip = userEquip;
            // Items that fail the filter stay in the list and are only hidden through Visible.
            showItem.Visible = BagOfEquipController.CheckFilterCondition(userEquip, viewModel.SelectCondition);
            selectedItems.Add(showItem);

            // Wait a frame for each of the first 8 items
            if (i < 8)
            {
                yield return null;
            }
        }

        // Release removed items
        var removeItems = new List<EquipViewModel>();
        // Unused entries are gathered first and removed in a second loop, because Equips cannot
        // change while it is being enumerated.
        foreach (var model in viewModel.Equips)
        {
            if (!selectedItems.Contains(model))
            {
                VMFactory.Instance.ReleaseModel(model);
                removeItems.Add(model);
            }
        }

        
        foreach (var item in removeItems)
        {
            viewModel.Equips.Remove(item);
        }

        // Completion is signalled before the coroutine ends, so the waiting popup closes only
        // after this point.
        viewModel.ExecuteReloadEquipSellDone();

        // Force unity update selected equips
        viewModel.SelectFlag++;

        yield break;
    }

    void LoadEquipBagAsyncDone()
    {
        // Send event close waiting popup
        this.Publish(new CloseWaitingPopupCommand());
    }

    void ShowPopupConfirmGold(EquipSellViewModel viewModel, int gold, Action<object> callbackYes)
    {
        // The popup gets new view models that share each selected UserEquip, not the selected
        // copies themselves.
        this.Publish(new OpenPopupCommand
        {
            ContentType = typeof(PopupEquipConfirmViewModel),
            ContentViewName = "PopupEquipConfirmSell",
            OnCreatedViewModel = (vm) =>
            {
                var viewModelPopup = vm as PopupEquipConfirmViewModel;
                if (viewModelPopup != null)
                {
                    // Prepare data
                    var listSelectedEquip = new List<EquipViewModel>();
                    foreach (var equipViewModel in viewModel.SelectedEquips)
                    {
                        var newEquip = this.CreateViewModel<EquipViewModel>();
                        newEquip.UserEquip = equipViewModel.UserEquip;
                        listSelectedEquip.Add(newEquip);
                    }

                    // Pass param to popup
                    viewModelPopup.PassParam(Localize.Get("EQUIP_SELL_TITLE"), gold.ToString(), Localize.Get("EQUIP_SELL_MESSAGE"), Localize.Get("SELL"), Localize.Get("NO_BUTTON"),
                                             BagOfEquipUseCase.Sell, viewModel, listSelectedEquip, callbackYes, o => { });
                }
            }
        });
    }

    /// <summary>
    /// The request lists the Ids of every selected copy. On success the screen's lists are updated,
    /// and on failure the server status code is translated into an alert.
    /// </summary>
    void RunSellEquips(EquipSellViewModel viewModel)
    {
        // Build request
        var request = new EquipSellRequest();
        foreach (var viewModelSelectedEquip in viewModel.SelectedEquips)
        {
            request.equipIds.Add(viewModelSelectedEquip.UserEquip.Id);
        }
        
        // Request server to sell equips
        request.Request(() => this.CallbackSellEquipSuccess(viewModel),
                        code => { this.Publish(new OpenAlertPopupCommand { Content = ApiTranslator.TranslateStatus(code) }); });
    }

    /// <summary>
    /// Each sold bag item is found by Id, removed and disposed. The selected copies are then
    /// drained from index 0 and disposed, leaving SelectedEquips empty.
    /// </summary>
    void CallbackSellEquipSuccess(EquipSellViewModel viewModel)
    {
        // Found removed items
        foreach (var itemSelected in viewModel.SelectedEquips)
        {
            EquipViewModel foundEquip = null;
            foreach (var evm in viewModel.Equips)
            {
                if (evm.UserEquip.Id.Equals(itemSelected.UserEquip.Id))
                {
                    foundEquip = evm;
                    break;
                }
            }
            if (foundEquip != null)
            {
                viewModel.Equips.Remove(foundEquip);
                foundEquip.Dispose();
            }
        }

        // Reset status 
        while (viewModel.SelectedEquips.Count > 0)
        {
            var itemSelect = viewModel.SelectedEquips[0];
            viewModel.SelectedEquips.RemoveAt(0);
            itemSelect.Dispose();
        }

        // Force unity update selected equips
        viewModel.SelectFlag++;
    }

    void ConfirmGoldOk(object popupViewModel)
    {
        // The EquipSellViewModel comes back through the popup's ViewModel, which
        // ShowPopupConfirmGold passed into PassParam.
        var viewModelPopup = (PopupEquipConfirmViewModel)popupViewModel;
        var viewModel = (EquipSellViewModel)viewModelPopup.ViewModel;
        // An extra confirmation is needed if any selected equip is in use or its rarity is at or
        // above RarityType.Six. Otherwise the sale runs at once.
        var hasReinforced = viewModel.SelectedEquips.Any(x => x.UserEquip.IsUsed || Extensions.ToInt(x.UserEquip.Master.Rarity) >= Extensions.ToInt(RarityType.Six));
        if (hasReinforced)
        {
            this.Publish(new OpenConfirmPopupCommand
            {
                Content = Localize.Get("EQUIP_SELL_SPECIAL"),
                CallbackNo = () => { },
                CallbackYes = () => { this.RunSellEquips(viewModel); },
                AllowBack = true,
            });
        }
        else
        {
            // Ok
            this.RunSellEquips(viewModel);
        }
    }
    #endregion
}
