/*
 * Runs an arena battle between the player's deck and an opponent's deck, both taken from
 * BattleArenaInputData. Team 2 is built as one player wave from the opponent's deck, formation,
 * heroes and equipped items. Both global cooldowns start equal, and GetBattleStateWhenOverTime
 * answers with a draw. Before the fight an arena start screen and a header with both players are
 * shown. SaveData removes the battle, sends the result through BattleService unless the arena
 * tutorial is running or the battle is fast, and then finishes.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class BattlePVPViewModel : BattlePVPViewModelBase
{
	public BattlePVPViewModel()
	{
	}

	public ArenaBattleHeaderViewModel ArenaBattleHeader { get; set; }

	public BattleArenaInputData BattleArenaInputData
	{
		get
		{
			return (BattleArenaInputData)BattleInputData;
		}
		set
		{
			BattleInputData = value;
		}
	}
	
	public override void InitBattle ()
	{
		base.InitBattle ();
		// After base initialisation both teams start from the same GlobalCDFirstConstant cooldown.
		GlobalCDTeam1 = GlobalCDFirstConstant;
		this._globalCDTeam2 = GlobalCDFirstConstant;
	}

	protected override BattleState GetBattleStateWhenOverTime()
	{
		return BattleState.BattleIsDraw;
	}

	public override void CalculateTotalHPOfTeam(HeroBattleViewModel hero)
	{
		// Delegates to the bool overload for the hero's own team.
		this.GetAllHeroesAreLiveByTeam(hero.IsTeam1);
		this.CalculateTotalHPOfTeam(hero.IsTeam1);
	}

	public override void CalculateTotalHPOfTeam(bool isTeam1)
	{
		List<HeroBattleViewModel> allHeroes = this.GetAllHeroesAreLiveByTeam(isTeam1);
		const int TOTAL_HERO_OF_TEAM = 5;
		float total = 0;
		// Each living hero adds its CurrentHP share of GetTotalHP weighted by one fifth, so five
		// full heroes give 1.0, and two heroes at 50% and 100% give 0.1 + 0.2 = 0.3.
		float ration = 1.0f / TOTAL_HERO_OF_TEAM;

		for (int i = 0; i < allHeroes.Count; i++)
		{
			HeroBattleViewModel hero = allHeroes[i];
			total += hero.CurrentHP / hero.GetTotalHP() * ration;
		}

		if (isTeam1)
			HPTeam1 = total;
		else
			HPTeam2 = total;
	}

	protected override void SaveData()
	{
		Debug.Log("Save Battle Tick: " + Tick);
		// The battle is removed and resume is disabled for every result, not only wins.
		BattleManager.Instance.RemoveCurrentBattle();
		CanResume = false;

		battleResultData = new BattleArenaResultData();
		var battleData = (BattleArenaResultData)battleResultData;

		battleData.Leader = this.LeaderOfTeam1;
		battleData.Battle = this;
		battleData.BattleType = this.BattleType;
		battleData.BattleResult = this.ConvertFromBattleStateToBattleResult(this.BattleState);
		// Only a loss shows the lose view, so a draw shows the win view.
		battleData.ViewName = this.BattleState == BattleState.BattleIsLose ? "BattleArenaLoseView" : "BattleArenaWinView";
		battleData.PlayerArena1 = this.BattleArenaInputData.PlayerArena1;
		battleData.PlayerArena2 = this.BattleArenaInputData.PlayerArena2;

		if (!IsFastBattle)
		{
			// During the arena tutorial the result is not sent to BattleService, and the battle
			// finishes at once, as fast battles do.
			if (Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Arena))
			{
				this.Execute(new FinishBattleCommand());
			}
			else
			{
				TestStuckBattle = "save battle arena";
				Service<BattleService>.Instance.SaveBattleArena(battleData, () =>
					{
						TestStuckBattle = "save battle arena done";
						this.Execute(new FinishBattleCommand());
					});
			}
		}
		else
		{
			this.Execute(new FinishBattleCommand());
		}
	}

	public override void LoadBGMusic()
	{
		// Load Background Music 
		BackgroundMusicId = Service<MasterSettingService>.Instance.GetMusicByType("ArenaBattle");
	}

	protected override void CheckOpenWaitingScene(System.Action callback)
	{
		BattleArenaInputData battleInputData = BattleArenaInputData;

		// The callback runs only in BeforeClose, after the loading screen is hidden unless
		// IsOverclocking is set.
		uFrameKernel.Instance.Publish(new OpenScreenCommand()
		{
			ContentType = typeof(ArenaStartBattleViewModel),
			OnCreatedViewModel = vm =>
			{
				ArenaStartBattleViewModel viewModel = (ArenaStartBattleViewModel)vm;
				viewModel.UserHeroRight = battleInputData.LeaderEnemy;
				viewModel.UserHeroLeft = battleInputData.LeaderTeam;
				viewModel.PlayerArena1 = battleInputData.PlayerArena1;
				viewModel.PlayerArena2 = battleInputData.PlayerArena2;
			},
			AfterShow = vm =>
			{
				LoadingForBattle.HeroLoading = null;
			},
			BeforeClose = command =>
			{
				if (!IsOverclocking)
				{
					LoadingForBattle.Visible = false;
				}
				callback();
			}
		});
	}

	protected override void LoadInputData()
	{
		BattleArenaInputData = (BattleArenaInputData)BattleManager.Instance.BattleInputData;
		PowerTeam1 = BattleInputData.PowerTeam1;
		PowerTeam2Atk = BattleInputData.PowerTeam2Atk;
		PowerTeam2Hp = BattleInputData.PowerTeam2Hp;
		PowerTeam2Spd = BattleInputData.PowerTeam2Spd;
		PowerTeam2Def = BattleInputData.PowerTeam2Def;
	}
	
	protected override void LoadOtherData()
	{
	}
	
	protected override void AddBackgroundData()
	{
		MasterArena masterArena = Service<ArenaService>.Instance.MasterArena;

		BackgroundAssetBundles.AddRange(masterArena.ListBackground);
		GroundAssetBundles.AddRange(masterArena.ListGround);
		FrontgroundAssetBundles.AddRange(masterArena.ListFrontground);
		MidgroundAssetBundles.AddRange(masterArena.ListMidground);
		BackgroundEnvironmentId = masterArena.Environment;
	}

    protected override void CreateTotalEnemy()
    {
        // The formation is the one whose Id equals the deck's UserFormationId, or null if none
        // matches.
        WaveBattlePlayer newWave = new WaveBattlePlayer();
        newWave.Deck = BattleArenaInputData.EnemyPvp.OpponentDeck;
        newWave.UserInfo = BattleArenaInputData.EnemyPvp.OpponentInfo.UserInfo;
        newWave.Formation = BattleArenaInputData.EnemyPvp.OpponentFormation.FirstOrDefault(x => x.Id == newWave.Deck.UserFormationId);
        CreateListUserFormationForPlayer(newWave, BattleArenaInputData.EnemyPvp.OpponentFormation);
        List<UserHero> userHeroes = BattleArenaInputData.EnemyPvp.HeroList;
        foreach (UserHero hero in userHeroes)
        {
            // Null heroes and heroes whose MasterId has no MasterHero are skipped entirely and get
            // no slot.
            if (hero == null || DataService<long, MasterData>.Instance.Get<MasterHero>(hero.MasterId) == null) 
            {
                continue;
            }

			// EquipsForBattle is reset, then rebuilt from the hero's Equipped entries, each
			// matched by UserEquipId in the opponent's equip list.
			hero.SetEquipsForBattle(new List<UserEquip>());

			foreach(UserHeroEquip userHeroEquip in hero.HeroEquips)
			{
				if( userHeroEquip.Type == EquipInHeroType.Equipped)
				{
					UserEquip userEquip = BattleArenaInputData.EnemyPvp.EquipList.Where(x => x.Id == userHeroEquip.UserEquipId).FirstOrDefault();
					hero.EquipsForBattle.Add( userEquip );
				}
			}
            newWave.HeroesData.Add(hero);
            HeroBattleViewModel heroBattle = CreateHeroViewModel(hero, false);
            // SlotIndex comes from the deck slot holding this hero's id; if no slot matches, it
            // keeps its default.
            foreach (UserHeroSlot slot in newWave.Deck.UserHeroIdList)
            {
                if (slot.UserHeroId == hero.Id)
                {
                    heroBattle.SlotIndex = slot.SlotIndex;
                    break;
                }
            }
            newWave.Heroes.Add(heroBattle);
        }
        WavesTeam2.Add(newWave);
    }

	protected override void CreateTotalAlly()
	{
		CreateWaveForTeam1(BattleArenaInputData.UserDeck, Service<UserInfoService>.Instance.UserInfo);
	}

    protected override void PrepareFirstTime()
    {
        // Heroes without an appear animation walk to their anchor first, each adding to
        // CallBackNextAction. One more count is released after MIN_TICK_FOR_PREPARE_BATTLE ticks.
        // The registered action then picks AI skills, queues StartFight and prepares the appear
        // animation for the remaining heroes.
        CallBackNextAction.SetActionCallBack(() =>
            {
                this.CheckUpdateAIAutoPickSkillRealtime(true, false);
                CallBackNextAction.SetActionCallBack(this.StartFight, true);
                CallBackNextAction.Increase();
				foreach (HeroBattleViewModel hero in AllHeroes)
				{
					if (hero.CanUse && !hero.IsDead && hero.HasAnimationAppear)
					{
						hero.ActionPrepareForAppear();
					}
				}
                CallBackNextAction.Decrease();
            }, true);
        CallBackNextAction.Increase();
        foreach (HeroBattleViewModel hero in AllHeroes)
        {
            if (hero.CanUse && !hero.IsDead && !hero.HasAnimationAppear)
            {
                CallBackNextAction.Increase();
                hero.ActionMove(GameDefine.MOVE_SPEED * BattleConfigData.AlliesPrepareSpeedRate, hero.AnchorPosition, 
                    HeroBattleViewModel.MoveType.MoveToAnchorPointWhenPrepare, true);
            }
        }
        this.Execute(new AnimationForStartBattleCommand());
        this.AddCallBack(GameDefine.MIN_TICK_FOR_PREPARE_BATTLE, () =>
        {
            CallBackNextAction.Decrease();
        });
        IsInitiated = true;
    }

	public override void CreateHeader(CreateHeaderCommand command)
	{
		base.CreateHeader(command);
		ArenaBattleHeaderViewModel arenaBattleHeader = MVVMKernelExtensions.CreateViewModel<ArenaBattleHeaderViewModel>();
		UserInfoCommonItemViewModel userInfoCommom = MVVMKernelExtensions.CreateViewModel<UserInfoCommonItemViewModel>();
		BattleArenaInputData inputData = BattleArenaInputData;
		// PlayerArena1 is shown as the user and PlayerArena2 as the opponent, and
		// ArenaBattleHeader is assigned before CreateHeaderViewCommand runs.
		userInfoCommom.UserInfoCommon = inputData.PlayerArena1;

		UserInfoCommonItemViewModel oponentUserInfoCommon = MVVMKernelExtensions.CreateViewModel<UserInfoCommonItemViewModel>();
		oponentUserInfoCommon.UserInfoCommon = inputData.PlayerArena2;

		arenaBattleHeader.UserInfo = userInfoCommom;
		arenaBattleHeader.OpponentInfo = oponentUserInfoCommon;
		ArenaBattleHeader = arenaBattleHeader;

		this.Execute(new CreateHeaderViewCommand());
	}
}
