using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the CastleTowerDetail view model: the floor's enemies and the rewards it may drop,
/// and start, which leads to the battle's deck with the floor's stamina cost.
/// </summary>
public class CastleTowerDetailController : CastleTowerDetailControllerBase
{

	public override void InitializeCastleTowerDetail(CastleTowerDetailViewModel viewModel)
	{
		base.InitializeCastleTowerDetail(viewModel);
	}

	public override void ReloadTowerDetail(CastleTowerDetailViewModel viewModel)
	{
		base.ReloadTowerDetail(viewModel);
		// A load still running is disposed before a new one starts, so only the newest fills the lists.
		Utilities.Dispose(viewModel.ReloadDisposable);
		viewModel.ReloadDisposable = Observable.FromCoroutine(() => LoadComponents(viewModel), false).Subscribe();
	}

	/// <summary>
	/// Each enemy of the floor's waves once for each rarity it comes in, and each reward of its four
	/// drop lists once (the first of those of one type, item and rarity).
	/// </summary>
	private IEnumerator LoadComponents(CastleTowerDetailViewModel viewModel)
	{
		viewModel.Enemies.ClearListViewModel();
		viewModel.Rewards.ClearListViewModel();
		// Waiting a frame after the clear lets the view drop the old icons before the new ones are added.
		yield return new WaitForEndOfFrame();
		var stage = viewModel.Stage == null ? null : viewModel.Stage.Master;
		if (stage == null)
		{
			yield break;
		}

		var enemies = new HashSet<KeyValuePair<long, RarityType>>();
		foreach (long waveId in stage.Waves)
		{
			var wave = DataService<long, MasterData>.Instance.Get<MasterWave>(waveId);
			if (wave == null)
			{
				continue;
			}
			foreach (var enemy in wave.Enemies)
			{
				if (!enemies.Add(new KeyValuePair<long, RarityType>(enemy.EnemyId, enemy.Rarity)))
				{
					continue;
				}
				var masterEnemy = DataService<long, MasterData>.Instance.Get<MasterEnemy>(enemy.EnemyId);
				var hero = new HeroEnemy
				{
					Level = enemy.Level,
					Id = 0,
					MasterId = enemy.EnemyId,
					Rarity = enemy.Rarity
				};
				// The rarity the master has attributes of stands for the wave's.
				var statBase = masterEnemy.GetAttrs(enemy.Rarity);
				if (statBase != null)
				{
					hero.Rarity = statBase.Rarity;
				}
				var icon = CreateViewModel<EnemyIconViewModel>();
				viewModel.Enemies.Add(icon);
				icon.Hero = hero;
				icon.ExecuteOnInitMasterEnemyIcon();
			}
		}

		var drops = new List<MasterReward>();
		drops.AddRange(stage.DropRewards);
		drops.AddRange(stage.DropRewards2);
		drops.AddRange(stage.DropRewards3);
		drops.AddRange(stage.DropRewards4);
		foreach (var reward in drops.GroupBy(x => new { x.Type, x.ItemId, x.Rarity }).Select(x => x.First()))
		{
			var model = CreateViewModel<MissionRewardViewModel>();
			viewModel.Rewards.Add(model);
			model.Reward = reward;
		}
	}

	public override void PrapareToTowerBattle(CastleTowerDetailViewModel viewModel)
	{
		base.PrapareToTowerBattle(viewModel);
		var stage = viewModel.Stage;
		if (stage == null)
		{
			return;
		}
		BattleManager.Instance.InputBattleCastleTower(stage);
		Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleCastleTower;
		Service<UserBattleDeckService>.Instance.Index = 0;
		Service<UserBattleDeckService>.Instance.IsReviewAllDeck = false;
		Publish(new OpenScreenCommand
		{
			ContentType = typeof(HeroBattleDeckPrepareViewModel),
			OnCreatedViewModel = vm => ((HeroBattleDeckPrepareViewModel)vm).Stamina = stage.Master.RequireStamina
		});
	}
}
