using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UniRx;
using com.lanbeto.aya2.flatbuffers.common;
using Pathfinding;

/// <summary>
/// Controller for the raid exchange popup: the raid items the user holds, and one pack for each
/// exchange of the raid setting, its reward drawn at random from the exchange's reward package;
/// a pack's exchange spends its raid items for that reward.
/// </summary>
public class RaidExchangeController : RaidExchangeControllerBase {
    
    public RaidExchangeController() {
    }

    /// <summary>
    /// The raid items again each time the popup shows; the packs are drawn the first time only.
    /// </summary>
    public override void ReloadRaidExchange(RaidExchangeViewModel viewModel) {
        base.ReloadRaidExchange(viewModel);
        Utilities.Dispose(viewModel.ReloadDisposable);
        viewModel.ReloadDisposable = Observable.FromCoroutine(() => LoadComponents(viewModel), false).Subscribe();
    }

    /// <summary>
    /// A new pack for each exchange of the raid setting, with one reward of its package at random.
    /// </summary>
    public override void RandomRaidExchange(RaidExchangeViewModel viewModel) {
        base.RandomRaidExchange(viewModel);
        viewModel.ExchangePacks.ClearListViewModel();
        foreach (var exchange in GetExchanges()) {
            var package = DataService<long, MasterData>.Instance.Get<MasterRewardPackage>(exchange.DestId);
            if (package == null || package.Rewards == null || package.Rewards.Count == 0) {
                continue;
            }
            var pack = CreateViewModel<RaidExchangePackViewModel>();
            pack.Pack = new MasterRaidExchange {
                ItemExchangeId = exchange.Id,
                ItemPackageId = package.Id,
                Name = exchange.Name,
                Description = exchange.Description,
                SourceId = exchange.SourceId,
                SourceNumber = exchange.SourceNumber,
                Reward = package.Rewards[UnityEngine.Random.Range(0, package.Rewards.Count)]
            };
            pack.ExecuteReloadRaidExchangePack();
            // The pack's own exchange button exchanges it here.
            pack.ExchangeThisPack.Subscribe(command => viewModel.ExecuteExchangeRaidPack(pack));
            viewModel.ExchangePacks.Add(pack);
        }
    }

    /// <summary>
    /// Sends the exchange of the pack; the server's answer says when the raid items are too few (its
    /// status's message shows). What it gave shows, and the raid items held are counted again.
    /// </summary>
    public override void ExchangeRaidPack(RaidExchangeViewModel viewModel, RaidExchangePackViewModel arg) {
        base.ExchangeRaidPack(viewModel, arg);
        if (arg == null || arg.Pack == null || arg.Pack.Reward == null) {
            return;
        }
        if (arg.Pack.Reward.Type == RewardType.Equip && Service<EquipService>.Instance.CheckFullbox()) {
            return;
        }
        Service<UserRaidService>.Instance.RunExchange(arg, rewards => {
            Publish(new OpenPopupCommand {
                ContentType = typeof(ShowMultipleRewardViewModel),
                OnCreatedViewModel = vm => {
                    var popup = (ShowMultipleRewardViewModel)vm;
                    popup.ListRewardData = rewards;
                    popup.ExecuteLoadRewardData();
                }
            });
            viewModel.ExecuteReloadRaidExchange();
        }, null);
    }

    private IEnumerator LoadComponents(RaidExchangeViewModel viewModel) {
        viewModel.DragonItems.ClearListViewModel();
        // Waiting a frame after the clear lets the view drop the old items before the new ones are added.
        yield return new WaitForEndOfFrame();

        viewModel.setMiscInRaid.Clear();
        foreach (var exchange in GetExchanges()) {
            // Each raid item once, in the order of the exchanges.
            if (!viewModel.setMiscInRaid.Add(exchange.SourceId)) {
                continue;
            }
            var item = CreateViewModel<MiscViewModel>();
            item.MasterMisc = Service<MiscService>.Instance.GetMasterMiscById(exchange.SourceId);
            item.UserMisc = Service<MiscService>.Instance.GetOrCreateUserMisc(exchange.SourceId);
            viewModel.DragonItems.Add(item);
        }

        if (!viewModel.IsInitedPackage) {
            viewModel.IsInitedPackage = true;
            viewModel.ExecuteRandomRaidExchange();
        }
    }

    /// <summary>
    /// The exchanges the raid setting lists, in its order.
    /// </summary>
    private static List<MasterItemExchange> GetExchanges() {
        var exchanges = new List<MasterItemExchange>();
        var setting = Service<UserRaidService>.Instance.GetMasterSettingRaid();
        if (setting == null || setting.Exchanges == null) {
            return exchanges;
        }
        foreach (var id in setting.Exchanges) {
            var exchange = Service<UserRaidService>.Instance.GetMasterItemExchangeById(id);
            if (exchange != null) {
                exchanges.Add(exchange);
            }
        }
        return exchanges;
    }
}
