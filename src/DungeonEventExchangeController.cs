using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the DungeonEventExchange view model: the exchange packs of each event dungeon open
/// now, paid with that dungeon's event points, by tab (hero, equip, avatar); a pack whose limit is
/// used up is not offered. A pack selected shows its detail, and the selected pack of the open tab is
/// exchanged.
/// </summary>
public class DungeonEventExchangeController : DungeonEventExchangeControllerBase
{

	public override void InitializeDungeonEventExchange(DungeonEventExchangeViewModel viewModel)
	{
		base.InitializeDungeonEventExchange(viewModel);
	}

	/// <summary>
	/// The packs loaded anew each time the popup shows; the packs selected stay selected.
	/// </summary>
	public override void ReloadDungeonEventExchange(DungeonEventExchangeViewModel viewModel)
	{
		base.ReloadDungeonEventExchange(viewModel);
		// A load still running is disposed before a new one starts, so only the newest fills the lists.
		Utilities.Dispose(viewModel.LoadComponentsDisposable);
		viewModel.LoadComponentsDisposable = Observable.FromCoroutine(() => LoadComponents(viewModel), false).Subscribe();
	}

	/// <summary>
	/// Each pack's count again, from the points and the times of exchange the user has now.
	/// </summary>
	public override void UpdateDungeonEventPacks(DungeonEventExchangeViewModel viewModel)
	{
		base.UpdateDungeonEventPacks(viewModel);
		List<UserDungeonExchangeItem> userItems = DataService<long, UserData>.Instance.GetAll<UserDungeonExchangeItem>();
		foreach (var pack in viewModel.HeroPacks.Concat(viewModel.EquipPacks).Concat(viewModel.AvatarPacks))
		{
			if (pack.Dungeon != null)
			{
				// The dungeon's record of now, with its event points.
				pack.Dungeon = Service<DungeonService>.Instance.GetAll().FirstOrDefault(x => x.MasterId == pack.Dungeon.MasterId) ?? pack.Dungeon;
			}
			pack.UserExchangeItem = DungeonCommonExchangeController.FindUserItem(userItems, pack.ExchangeItem, pack.Dungeon.MasterId);
			// The view counts the points anew when the pack's item is set.
			pack.ExchangeItem = pack.ExchangeItem;
		}
	}

	/// <summary>
	/// Sends the exchange of the open tab's selected pack; the server's answer says when the event
	/// points are too few (its status's message shows).
	/// </summary>
	public override void ExchangeDungeonEventPack(DungeonEventExchangeViewModel viewModel)
	{
		base.ExchangeDungeonEventPack(viewModel);
		DungeonExchangePackViewModel pack = GetCurrentPack(viewModel);
		if (pack == null || pack.ExchangeItem == null || pack.Dungeon == null)
		{
			return;
		}
		if (DungeonCommonExchangeController.IsBoxFull(pack.ExchangeItem))
		{
			return;
		}

		var request = new ExchangeDungeonEventRequest
		{
			userDungeonId = pack.Dungeon.Id,
			exchangedItemId = pack.ExchangeItem.Id,
			dungeonId = pack.Dungeon.MasterId
		};
		request.Request<ExchangeDungeonEventResponse>(response =>
		{
			DungeonCommonExchangeController.ShowReceived(response.GetUserHero(), response.RecieveRewards);
			// The points left and the pack's times change the packs offered and their counts.
			viewModel.ExecuteUpdateDungeonEventPacks();
		});
	}

	private static DungeonExchangePackViewModel GetCurrentPack(DungeonEventExchangeViewModel viewModel)
	{
		switch (viewModel.CurrentType)
		{
			case RewardType.Equip:
				return viewModel.CurrentEquipPack;
			case RewardType.AdditionalAvatar:
				return viewModel.CurrentAvatarPack;
			default:
				return viewModel.CurrentHeroPack;
		}
	}

	private ModelCollection<DungeonExchangePackViewModel> GetPacks(DungeonEventExchangeViewModel viewModel, RewardType type)
	{
		switch (type)
		{
			case RewardType.Hero:
				return viewModel.HeroPacks;
			case RewardType.Equip:
				return viewModel.EquipPacks;
			case RewardType.AdditionalAvatar:
				return viewModel.AvatarPacks;
			default:
				return null;
		}
	}

	private IEnumerator LoadComponents(DungeonEventExchangeViewModel viewModel)
	{
		var selected = new[] { viewModel.CurrentHeroPack, viewModel.CurrentEquipPack, viewModel.CurrentAvatarPack }
			.Where(x => x != null).Select(x => x.ExchangeItem.Id).ToList();
		viewModel.HeroPacks.ClearListViewModel();
		viewModel.EquipPacks.ClearListViewModel();
		viewModel.AvatarPacks.ClearListViewModel();
		viewModel.CurrentHeroPack = null;
		viewModel.CurrentEquipPack = null;
		viewModel.CurrentHero = null;
		viewModel.CurrentEquip = null;
		viewModel.CurrentAvatarPack = null;
		viewModel.CurrentAvatar = null;
		// Waiting a frame after the clear lets the view drop the old packs before the new ones are added.
		yield return new WaitForEndOfFrame();

		List<UserDungeonExchangeItem> userItems = DataService<long, UserData>.Instance.GetAll<UserDungeonExchangeItem>();
		foreach (UserDungeon dungeon in Service<DungeonService>.Instance.GetEvent())
		{
			if (dungeon.Master.ExchangeItems == null)
			{
				continue;
			}
			foreach (DungeonExchangeItem item in dungeon.Master.ExchangeItems)
			{
				ModelCollection<DungeonExchangePackViewModel> packs = GetPacks(viewModel, item.Type);
				UserDungeonExchangeItem userItem = DungeonCommonExchangeController.FindUserItem(userItems, item, dungeon.MasterId);
				if (packs == null || !userItem.IsValidEventNow())
				{
					continue;
				}

				var pack = CreateViewModel<DungeonExchangePackViewModel>();
				// The pack counts its dungeon's event points.
				pack.Dungeon = dungeon;
				pack.UserExchangeItem = userItem;
				pack.ExchangeItem = item;
				pack.SelectThisDungeonPack.Subscribe(command => SelectPack(viewModel, (DungeonExchangePackViewModel)command.Sender));
				packs.Add(pack);
			}
		}
		yield return new WaitForEndOfFrame();

		// The pack selected before stays selected; else each tab's first.
		foreach (var packs in new[] { viewModel.HeroPacks, viewModel.EquipPacks, viewModel.AvatarPacks })
		{
			SelectPack(viewModel, packs.FirstOrDefault(x => selected.Contains(x.ExchangeItem.Id)) ?? packs.FirstOrDefault());
		}
	}

	/// <summary>
	/// Marks the pack as the one of its tab and shows what it gives: a hero's detail (as its master
	/// hero at the pack's rarity), an equip's, or an avatar's skin.
	/// </summary>
	private void SelectPack(DungeonEventExchangeViewModel viewModel, DungeonExchangePackViewModel pack)
	{
		if (pack == null)
		{
			return;
		}
		DungeonExchangeItem item = pack.ExchangeItem;
		foreach (var other in GetPacks(viewModel, item.Type))
		{
			other.IsSelect = other == pack;
		}

		switch (item.Type)
		{
			case RewardType.Equip:
				viewModel.CurrentEquipPack = pack;
				viewModel.CurrentEquip = DungeonCommonExchangeController.CreateEquipDetail(item);
				break;
			case RewardType.AdditionalAvatar:
				viewModel.CurrentAvatarPack = pack;
				var avatar = CreateViewModel<HeroSkinIconViewModel>();
				avatar.MasterHeroSkin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(item.ItemId);
				viewModel.CurrentAvatar = avatar;
				break;
			default:
				viewModel.CurrentHeroPack = pack;
				viewModel.CurrentHero = DungeonCommonExchangeController.CreateHeroDetail(item);
				break;
		}
	}
}
