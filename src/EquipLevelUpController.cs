/*
 * Runs the equipment level-up screen. The player picks material equips from a bag, confirms the
 * cost in a popup, and the equip service then levels the base equip, after which a result popup
 * shows the before and after states. ReloadPageLevelUpEquip must run first, because it creates the
 * material bag and wires its select and deselect commands to OnSelectEquip and OnDeSelectEquip.
 * After confirmation, control flows from StartLevelUpEquip through CheckLevelUp and RunLevelUp to
 * RefreshUIAfterComplete. The page's MaterialEquips list and the bag's selection marks are kept in
 * step by deselect commands that run in both directions.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using System.Collections;
using System;

public class EquipLevelUpController : EquipLevelUpControllerBase
{
	public override void StartLevelUpEquip(EquipLevelUpViewModel viewModel)
    {
        base.StartLevelUpEquip(viewModel);
        // With nothing chosen, the confirmation popup is never opened, so the level-up cannot
        // start without materials.
        if (viewModel.MaterialEquips.Count == 0)
        {
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand() { Content = Localize.Get("EQUIP_LEVELUP_SELECT_MATERIAL") });
            return;
        }

        // The cost is read here and captured for the popup, so the popup shows the price as it was
        // when the button was pressed. CheckLevelUp reads RequireGold again before spending
        // anything.
        int goldConsume = viewModel.RequireGold;
        Publish(new OpenPopupCommand()
        {
            ContentType = typeof(EquipLevelUpConfirmViewModel),
            AfterShow = (vm) =>
            {
                var popup = vm as EquipLevelUpConfirmViewModel;
                if (popup != null)
                {
                    popup.Gold = goldConsume;
                    popup.BaseEquip = viewModel.BaseEquip;
                    // The popup's list is cleared before copying, so it shows exactly the page's
                    // current materials whatever it held before.
                    popup.MaterialEquips.Clear();
                    foreach (EquipViewModel item in viewModel.MaterialEquips)
                    {
                        popup.MaterialEquips.Add(item);
                    }
                    // Yes goes through the gold check rather than straight to the level-up. No
                    // does nothing, so the selection stays as it was.
                    popup.CallbackYes = (o) => CheckLevelUp(viewModel);
                    popup.CallbackNo = (o) => { };
                    popup.ExecuteReloadEquipLevelUpConfirm();
                }
            }
        });
    }

    public override void ReloadPageLevelUpEquip(EquipLevelUpViewModel viewModel)
    {
        base.ReloadPageLevelUpEquip(viewModel);
        // Any reload still running is disposed first, so two LoadComponents coroutines never work
        // on the same view model at once. The new subscription is stored so that the next reload
        // can cancel it.
        Utilities.Dispose(viewModel.ReloadDisposable);
        viewModel.ReloadDisposable = Observable.FromCoroutine(() => LoadComponents(viewModel)).Subscribe(
            i =>
            {
            }, () =>
            {
            }
        );
    }

    private IEnumerator LoadComponents(EquipLevelUpViewModel viewModel)
    {
        Debug.Log("Reload Equip Level Up");
        viewModel.ResetData();
        // The bag and its subscriptions are made once per page view model and reused on later
        // reloads. Subscribing again would call OnSelectEquip twice for one tap.
        if (viewModel.MaterialBag == null)
        {
            viewModel.MaterialBag = this.CreateViewModel<BagOfEquipViewModel>();

            viewModel.MaterialBag.SelectEquipInBag.Subscribe((command) =>
            {
                OnSelectEquip(viewModel, command.Argument);
            });

            viewModel.MaterialBag.DeSelectEquipInBag.Subscribe((command) =>
            {
                OnDeSelectEquip(viewModel, command.Argument);
            });
        }

        // Materials must be unlocked and unused, and the base equip is excluded by its id in
        // string form so it cannot be fed into itself.
        EquipSelectCondition condition = EquipSelectCondition.All();
        condition.InLock = false;
        condition.InUse = false;
        condition.IgnoreIds.Add(viewModel.BaseEquip.UserEquip.Id.ToString());
        viewModel.MaterialBag.SelectCondition = condition;
        viewModel.MaterialBag.UseCase = BagOfEquipUseCase.LevelUpMaterial;
        // The bag allows five marks, while OnSelectEquip separately enforces
        // GameDefine.EquipLevelUpMaxMaterial and unmarks anything over that cap.
        viewModel.MaterialBag.MaxSelect = 5;
        viewModel.MaterialBag.OverrideSelect = false;
        // A frame passes between configuring the bag and loading it, and another passes after the
        // load is started.
        yield return null;
        viewModel.MaterialBag.ExecuteLoadEquipBag();
        yield return null;
    }

    private void CheckLevelUp(EquipLevelUpViewModel viewModel)
    {
        int goldConsume = viewModel.RequireGold;
        UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
        // The check uses the service's current gold, not the amount shown in the popup. When gold
        // is short, the shop's lack-of-money flow opens and nothing is spent.
        if (userMoney.Gold < goldConsume)
        {
            Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Gold);
            return;
        }
        RunLevelUp(viewModel);
    }

    private void RunLevelUp(EquipLevelUpViewModel viewModel)
    {
        UserEquip baseEquip = viewModel.BaseEquip.UserEquip;
        // A snapshot of the base equip is made by copying its dictionary into a new UserEquip and
        // attaching that to a cloned view model. This lets the result popup show the old stats
        // after the live data has changed.
        UserEquip oldEquipData = new UserEquip();
        oldEquipData.ParseDict(baseEquip.GetDict());
        EquipViewModel modelEquipClone = viewModel.BaseEquip.Clone();
        modelEquipClone.UserEquip = oldEquipData;

        List<UserEquip> materialEquips = viewModel.MaterialEquips.Select((materialEquip) =>
        {
            return materialEquip.UserEquip;
        }).ToList();

        // On success the base equip is fetched again by id from the user data store, because the
        // service updates the stored record. The fresh object is only placed on the page view
        // model once the result popup is shown.
        Service<EquipService>.Instance.RunLevelUp(viewModel.BaseEquip.UserEquip, materialEquips, () =>
        {
            baseEquip = DataService<long, UserData>.Instance.Get<UserEquip>(baseEquip.Id);
            Publish(new OpenPopupCommand()
            {
                ContentType = typeof(EquipLevelUpResultViewModel),
                AfterShow = (vm) =>
                {
                    var model = vm as EquipLevelUpResultViewModel;
                    if (model != null)
                    {
                        viewModel.BaseEquip.UserEquip = baseEquip;
                        model.ResultEquip = viewModel.BaseEquip;
                        model.BaseEquip = modelEquipClone;
                    }
                },
                AfterClose = (vm) =>
                {
                    // The page refreshes only after the player closes the result popup.
                    RefreshUIAfterComplete(viewModel);
                }
            });
        }, (error) =>
        {

        });
    }

    private void RefreshUIAfterComplete(EquipLevelUpViewModel viewModel)
    {
        if (viewModel.BaseEquip == null || viewModel.BaseEquip.UserEquip == null)
        {
            return;
        }
        // At max level there is nothing left to level, so the top layer closes. Otherwise the page
        // data is reset and the base equip reloads its display from the updated UserEquip.
        if (viewModel.BaseEquip.UserEquip.Level >= GameDefine.MAX_EQUIP_LEVEL)
        {
            Publish(new CloseTopLayerCommand());
        }
        else
        {
            viewModel.ResetData();
            viewModel.BaseEquip = viewModel.BaseEquip;
            viewModel.BaseEquip.ExecuteLoadEquip();
        }
    }

    public void OnSelectEquip(EquipLevelUpViewModel viewModel, EquipViewModel equipInBag)
    {
        // A rejected pick is unmarked in the bag again, so the bag's marks keep matching
        // MaterialEquips.
        if (viewModel.MaterialEquips.Count >= GameDefine.EquipLevelUpMaxMaterial)
        {
            equipInBag.ExecuteDeSelectEquip();
            Publish(new OpenRetryPopupCommand { Content = Localize.Get("EQUIP_LEVELUP_MAX_MATERIAL"), Title = Localize.Get("Error") });
            return;
        }

        // Once NextTotalExp has reached MAX_EQUIP_EXP, further material would add nothing, so the
        // pick is refused the same way.
        if (viewModel.NextTotalExp >= GameDefine.MAX_EQUIP_EXP)
        {
            equipInBag.ExecuteDeSelectEquip();
            Publish(new OpenRetryPopupCommand { Content = Localize.Get("EQUIP_LEVELUP_MAX_LEVEL"), Title = string.Empty });
            return;
        }

        // A second select of the same view model is ignored, so no duplicates enter the list.
        if (!viewModel.MaterialEquips.Contains(equipInBag))
        {
            // HighRarity Confirm
            Action action = () =>
            {
                //add to list
                EquipViewModel item = equipInBag.Clone();
                // The clone shares the same UserEquip object, so the Id comparisons in
                // OnDeSelectEquip and OnRemoveMaterialEquip match. Deselecting the clone routes
                // back to the bag through OnRemoveMaterialEquip.
                item.UserEquip = equipInBag.UserEquip;
                item.DeSelectEquip.Subscribe(com =>
                {
                    OnRemoveMaterialEquip(viewModel, com.Sender as EquipViewModel);
                });
                viewModel.MaterialEquips.Add(item);

            };

            int rarity = equipInBag.Rarity.ToInt();
            // Rarity 5 or above needs confirmation, and declining unmarks the bag item. For
            // example, rarity 4 is added at once, while rarity 5 opens the popup.
            if (rarity >= 5)
            {
                Publish(new OpenConfirmPopupCommand()
                {
                    Content = string.Format(Localize.Get("EquipLevelUp_ConfirmHighRarity"), rarity),
                    CallbackYes = action,
                    CallbackNo = equipInBag.ExecuteDeSelectEquip
                });
            }
            else
            {
                action();
            }
        }
    }

    public void OnDeSelectEquip(EquipLevelUpViewModel viewModel, EquipViewModel equipInBag)
    {
        // remove from list
        EquipViewModel viewModelReadyToRemove = null;
        foreach (EquipViewModel item in viewModel.MaterialEquips)
        {
            // Matching is by UserEquip Id rather than by reference, because the list holds clones
            // of the bag items. Only the first match is removed.
            if (item.UserEquip.Id.Equals(equipInBag.UserEquip.Id))
            {
                viewModelReadyToRemove = item;
                break;
            }
        }
        if (viewModelReadyToRemove != null)
        {
            viewModel.MaterialEquips.Remove(viewModelReadyToRemove);
        }
    }

    public void OnRemoveMaterialEquip(EquipLevelUpViewModel viewModel, EquipViewModel equip)
    {
        // The bag item with the same id is unmarked. If the bag has no such item, nothing changes.
        foreach (EquipViewModel item in viewModel.MaterialBag.Equips)
        {
            if (item.UserEquip.Id.Equals(equip.UserEquip.Id))
            {
                item.ExecuteDeSelectEquip();
                break;
            }
        }
    }
}
