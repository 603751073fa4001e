using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the DungeonCommonExchange view model: the packs of the dungeon setting's exchange
/// list, paid with the user's common points, by tab (hero, equip); a pack selected shows its detail,
/// and the selected pack of the open tab is exchanged.
/// </summary>
public class DungeonCommonExchangeController : DungeonCommonExchangeControllerBase
{

	public override void InitializeDungeonCommonExchange(DungeonCommonExchangeViewModel viewModel)
	{
		base.InitializeDungeonCommonExchange(viewModel);
	}

	/// <summary>
	/// The packs loaded anew each time the popup shows; the packs selected stay selected.
	/// </summary>
	public override void ReloadDungeonCommonExchange(DungeonCommonExchangeViewModel viewModel)
	{
		base.ReloadDungeonCommonExchange(viewModel);
		// A load still running is disposed before a new one starts, so only the newest fills the lists.
		Utilities.Dispose(viewModel.LoadComponentsDisposable);
		viewModel.LoadComponentsDisposable = Observable.FromCoroutine(() => LoadComponents(viewModel), false).Subscribe();
	}

	/// <summary>
	/// Each pack's count again, from the points and the times of exchange the user has now.
	/// </summary>
	public override void UpdateDungeonCommonPacks(DungeonCommonExchangeViewModel viewModel)
	{
		base.UpdateDungeonCommonPacks(viewModel);
		List<UserDungeonExchangeItem> userItems = DataService<long, UserData>.Instance.GetAll<UserDungeonExchangeItem>();
		foreach (var pack in viewModel.HeroPacks.Concat(viewModel.EquipPacks))
		{
			pack.UserExchangeItem = FindUserItem(userItems, pack.ExchangeItem, -1);
			// The view counts the points anew when the pack's item is set.
			pack.ExchangeItem = pack.ExchangeItem;
		}
	}

	/// <summary>
	/// Sends the exchange of the open tab's selected pack; the server's answer says when the common
	/// points are too few (its status's message shows).
	/// </summary>
	public override void ExchangeDungeonCommonPack(DungeonCommonExchangeViewModel viewModel)
	{
		base.ExchangeDungeonCommonPack(viewModel);
		DungeonExchangePackViewModel pack = viewModel.CurrentType == RewardType.Equip ? viewModel.CurrentEquipPack : viewModel.CurrentHeroPack;
		if (pack == null || pack.ExchangeItem == null)
		{
			return;
		}
		if (IsBoxFull(pack.ExchangeItem))
		{
			return;
		}

		var request = new ExchangeDungeonCommonRequest { exchangedItemId = pack.ExchangeItem.Id };
		request.Request<ExchangeDungeonCommonResponse>(response =>
		{
			ShowReceived(response.GetUserHero(), response.RecieveRewards);
			// The points left change every pack's count.
			viewModel.ExecuteUpdateDungeonCommonPacks();
		});
	}

	private IEnumerator LoadComponents(DungeonCommonExchangeViewModel viewModel)
	{
		string heroSelected = viewModel.CurrentHeroPack != null ? viewModel.CurrentHeroPack.ExchangeItem.Id : null;
		string equipSelected = viewModel.CurrentEquipPack != null ? viewModel.CurrentEquipPack.ExchangeItem.Id : null;
		viewModel.HeroPacks.ClearListViewModel();
		viewModel.EquipPacks.ClearListViewModel();
		viewModel.CurrentHeroPack = null;
		viewModel.CurrentEquipPack = null;
		viewModel.CurrentHero = null;
		viewModel.CurrentEquip = null;
		// Waiting a frame after the clear lets the view drop the old packs before the new ones are added.
		yield return new WaitForEndOfFrame();

		MasterSettingDungeon setting = DataService<long, MasterData>.Instance.GetOne<MasterSettingDungeon>();
		List<UserDungeonExchangeItem> userItems = DataService<long, UserData>.Instance.GetAll<UserDungeonExchangeItem>();
		if (setting != null && setting.ExchangeItems != null)
		{
			foreach (DungeonExchangeItem item in setting.ExchangeItems)
			{
				UserDungeonExchangeItem userItem = FindUserItem(userItems, item, -1);
				if (!userItem.IsValidCommonNow())
				{
					continue;
				}
				ModelCollection<DungeonExchangePackViewModel> packs;
				if (item.Type == RewardType.Hero)
				{
					packs = viewModel.HeroPacks;
				}
				else if (item.Type == RewardType.Equip)
				{
					packs = viewModel.EquipPacks;
				}
				else
				{
					continue;
				}

				var pack = CreateViewModel<DungeonExchangePackViewModel>();
				// Without a dungeon the pack counts the user's common points.
				pack.Dungeon = null;
				pack.UserExchangeItem = userItem;
				pack.ExchangeItem = item;
				pack.SelectThisDungeonPack.Subscribe(command => SelectPack(viewModel, (DungeonExchangePackViewModel)command.Sender));
				packs.Add(pack);
			}
		}
		yield return new WaitForEndOfFrame();

		// The pack selected before stays selected; else each tab's first.
		SelectPack(viewModel, viewModel.HeroPacks.FirstOrDefault(x => x.ExchangeItem.Id == heroSelected) ?? viewModel.HeroPacks.FirstOrDefault());
		SelectPack(viewModel, viewModel.EquipPacks.FirstOrDefault(x => x.ExchangeItem.Id == equipSelected) ?? viewModel.EquipPacks.FirstOrDefault());
	}

	/// <summary>
	/// Marks the pack as the one of its tab and shows what it gives: a hero's detail (as its master
	/// hero at the pack's rarity) or an equip's.
	/// </summary>
	private void SelectPack(DungeonCommonExchangeViewModel viewModel, DungeonExchangePackViewModel pack)
	{
		if (pack == null)
		{
			return;
		}
		DungeonExchangeItem item = pack.ExchangeItem;
		bool isEquip = item.Type == RewardType.Equip;
		foreach (var other in isEquip ? viewModel.EquipPacks : viewModel.HeroPacks)
		{
			other.IsSelect = other == pack;
		}

		if (isEquip)
		{
			viewModel.CurrentEquipPack = pack;
			viewModel.CurrentEquip = CreateEquipDetail(item);
		}
		else
		{
			viewModel.CurrentHeroPack = pack;
			viewModel.CurrentHero = CreateHeroDetail(item);
		}
	}

	/// <summary>
	/// The user's record of the pack (of the dungeon given, or a common one for none), else a new one
	/// not yet exchanged.
	/// </summary>
	internal static UserDungeonExchangeItem FindUserItem(List<UserDungeonExchangeItem> userItems, DungeonExchangeItem item, long dungeonId)
	{
		return userItems.FirstOrDefault(x => x.ExchangeItemId == item.Id && (dungeonId > 0 ? x.DungeonId == dungeonId : x.DungeonId <= 0))
			?? new UserDungeonExchangeItem(item.Id, dungeonId);
	}

	/// <summary>
	/// Whether the box that the pack's hero or equip goes into is full (the check shows its message).
	/// </summary>
	internal static bool IsBoxFull(DungeonExchangeItem item)
	{
		return item.Type == RewardType.Hero && Service<HeroService>.Instance.CheckFullbox()
			|| item.Type == RewardType.Equip && Service<EquipService>.Instance.CheckFullbox();
	}

	/// <summary>
	/// What an exchange gave: a hero opens the new-hero screen, anything else the reward popup.
	/// </summary>
	internal static void ShowReceived(UserHero hero, List<RecieveReward> received)
	{
		if (hero != null)
		{
			uFrameKernel.EventAggregator.Publish(new OpenScreenCommand
			{
				ContentType = typeof(ShowNewHeroViewModel),
				OnCreatedViewModel = vm => ((ShowNewHeroViewModel)vm).UserHero = hero
			});
			return;
		}
		uFrameKernel.EventAggregator.Publish(new OpenPopupCommand
		{
			ContentType = typeof(ShowMultipleRewardViewModel),
			OnCreatedViewModel = vm =>
			{
				var rewards = (ShowMultipleRewardViewModel)vm;
				rewards.ListRewardData = received;
				rewards.ExecuteLoadRewardData();
			}
		});
	}

	/// <summary>
	/// The detail of a pack's equip, as a new piece of level 1.
	/// </summary>
	internal static EquipViewModel CreateEquipDetail(DungeonExchangeItem item)
	{
		var equip = MVVMKernelExtensions.CreateViewModel<EquipViewModel>();
		equip.UserEquip = new UserEquip { MasterId = item.ItemId, Level = 1 };
		return equip;
	}

	/// <summary>
	/// The detail of a pack's hero, as its master hero of level 1 at the pack's rarity.
	/// </summary>
	internal static HeroDetailViewModel CreateHeroDetail(DungeonExchangeItem item)
	{
		var icon = MVVMKernelExtensions.CreateViewModel<HeroIconViewModel>();
		icon.Hero = new UserHero { MasterId = item.ItemId, Level = 1, Rarity = item.Rarity };
		var detail = MVVMKernelExtensions.CreateViewModel<HeroDetailViewModel>();
		detail.HeroIcon = icon;
		detail.ExecuteReloadHeroDetail();
		return detail;
	}
}
