using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.multi;
using uFrame.Kernel;
using UnityEngine;

/// <summary>
/// Keeps the battle being prepared or played. Each Input* call stores the input data of one battle
/// type; each Play* call loads the battle layer, whose BattleTypeManager then asks for the view
/// model (CreateBattleViewModel) and registers its view in <see cref="battle"/>. A battle that can
/// be resumed is kept as the current battle until its result is saved (RemoveCurrentBattle).
/// </summary>
public class BattleManager : Singleton<BattleManager>
{
    /// <summary>
    /// Battle types whose view models drop the resumable battle once their result is saved.
    /// </summary>
    static readonly BattleType[] ResumableBattleTypes =
    {
        BattleType.BattleCampaign,
        BattleType.BattleDungeon,
        BattleType.BattleCastleTower,
        BattleType.BattleRaid,
        BattleType.BattleArenaFriend,
        BattleType.BattlePVP
    };

    public BattleViewModel battleViewModel;

    /// <summary>
    /// The view of the running battle, set by BattleTypeManagerView when it instantiates it.
    /// </summary>
    public BattleView battle;

    public bool IsOffEffect;

    public bool IsShowLogFile;

    public bool IsSavePower;

    public OptimizeUIType OptimizeUIType;

    public bool IsStartingBattle { get; set; }

    public BattleInputData BattleInputData { get; private set; }

    float _timeScale = 1f;

    /// <summary>
    /// The battle speed; the engine's time scale follows it, so the battle ticks run faster.
    /// </summary>
    public float TimeScale
    {
        get { return _timeScale; }
        set
        {
            _timeScale = value;
            Time.timeScale = value;
        }
    }

    /// <summary>
    /// The resumable battle: its input data, with the tick, seed and operations it had reached
    /// when it was interrupted.
    /// </summary>
    BattleInputData _currentBattle;

    /// <summary>
    /// Set when a battle is continued from the loading screen, before home was initialized.
    /// </summary>
    bool _continueFromLoading;

    #region Common resources

    public List<long> AllSoundCommonInBattle
    {
        get { return GetCommonResources(ResourceSubTypeEnum.COMMON_EFFECT_SOUND); }
    }

    public List<long> AllEffectCommonInBattle
    {
        get
        {
            return GetCommonResources(ResourceSubTypeEnum.COMMON_EFFECT, ResourceSubTypeEnum.COMMON_BUFF_EFFECT,
                ResourceSubTypeEnum.COMMON_IMPACT_EFFECT);
        }
    }

    public List<long> AllAnimationCommonInBattle
    {
        get { return GetCommonResources(ResourceSubTypeEnum.CAMERA_ANIMATION); }
    }

    /// <summary>
    /// The skeletons the common effects depend on.
    /// </summary>
    public List<long> AllSkeCommonInBattle
    {
        get
        {
            var effects = AllEffectCommonInBattle;
            var resources = DataService<long, MasterData>.Instance.GetAll<MasterResource>();
            return resources
                .Where(x => effects.Contains(x.Id) && x.DependencyList != null)
                .SelectMany(x => x.DependencyList.Select(d => d.Id))
                .Where(id =>
                {
                    var dependency = DataService<long, MasterData>.Instance.Get<MasterResource>(id);
                    return dependency != null && dependency.ResourceSubType == ResourceSubTypeEnum.SPINE_ANIMATION;
                })
                .Distinct()
                .ToList();
        }
    }

    static List<long> GetCommonResources(params ResourceSubTypeEnum[] subTypes)
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterResource>()
            .Where(x => subTypes.Contains(x.ResourceSubType))
            .Select(x => x.Id)
            .ToList();
    }

    #endregion

    #region Input

    public void InputBattleCampaign(MasterChapter masterChapter, MasterMission masterMission, DifficultyType difficultyType, int previousStar)
    {
        BattleInputData = new BattleCampaignInputData
        {
            BattleType = BattleType.BattleCampaign,
            MasterChapter = masterChapter,
            MasterMission = masterMission,
            DifficultyType = difficultyType,
            PreviousStar = previousStar
        };
    }

    public void InputBattleDungeon(UserDungeon userDungeon, DungeonSchedule dungeonSchedule, DifficultyType difficultyType, MasterDungeonStage masterDungeonStage)
    {
        BattleInputData = new BattleDungeonInputData
        {
            BattleType = BattleType.BattleDungeon,
            UserDungeon = userDungeon,
            DungeonSchedule = dungeonSchedule,
            DifficultyType = difficultyType,
            MasterDungeonStage = masterDungeonStage
        };
    }

    public void InputBattleCastleTower(UserTowerStage userTowerStage)
    {
        BattleInputData = new BattleCastleTowerInputData
        {
            BattleType = BattleType.BattleCastleTower,
            UserTowerStage = userTowerStage,
            MasterCastleStage = userTowerStage.Master
        };
    }

    public void InputBattleCastleRush(MasterRushStage masterRushStage)
    {
        BattleInputData = new BattleCastleRushInputData
        {
            BattleType = BattleType.BattleCastleRush,
            MasterRushStage = masterRushStage
        };
    }

    /// <summary>
    /// The friend's deck, formations, heroes and assists from the fight response are the enemy
    /// team.
    /// </summary>
    public void InputBattleArenaFriend(FightResponse response)
    {
        BattleInputData = new BattleArenaFriendInputData
        {
            BattleType = BattleType.BattleArenaFriend,
            PlayerArena2 = response.OpponentInfo,
            EnemyPvp = EnemyOf(response)
        };
    }

    /// <summary>
    /// The arena's battle against the opponent the arena matched: the user's own arena standing
    /// is the first player, the opponent's the second, the opponent's team the enemy.
    /// </summary>
    public void InputBattleArena(FightResponse response, UserPlayerArena playerArena)
    {
        BattleInputData = new BattleArenaInputData
        {
            BattleType = BattleType.BattlePVP,
            PlayerArena1 = playerArena,
            PlayerArena2 = response.OpponentInfo,
            EnemyPvp = EnemyOf(response)
        };
    }

    static EnemyPVP EnemyOf(FightResponse response)
    {
        return new EnemyPVP
        {
            OpponentDeck = response.OpponentDeck,
            OpponentFormation = response.OpponentFormation,
            OpponentInfo = response.OpponentInfo,
            HeroList = response.HeroList,
            EquipList = response.EquipList,
            AssistAtk = response.AssistAtk,
            AssistHp = response.AssistHp,
            AssistSpd = response.AssistSpd,
            AssistDef = response.AssistDef
        };
    }

    public void InputBattleReview(HeroBase hero, PreviousSceneForReviewWhenGoBattle previousScene)
    {
        BattleInputData = new BattleReviewInputData
        {
            BattleType = BattleType.BattleReview,
            HeroesReview = new List<HeroBase> { hero },
            PreviousScene = previousScene
        };
    }

    public void InputBattleTutorial(MasterTutorialStage masterTutorialStage, bool isFirstStage = false)
    {
        BattleInputData = new BattleTutorialInputData
        {
            BattleType = BattleType.BattleTutorial,
            MasterTutorialStage = masterTutorialStage,
            isFirstStage = isFirstStage
        };
    }

    public void InputBattleTest(List<HeroBase> heroesTeam1, FormationType formationTypeTeam1, List<HeroBase> heroesTeam2, FormationType formationTypeTeam2)
    {
        BattleInputData = new BattleTest20HeroesInputData
        {
            BattleType = BattleType.BattleTest20Heroes,
            HeroesTeam1 = heroesTeam1,
            FormationTypeTeam1 = formationTypeTeam1,
            HeroesTeam2 = heroesTeam2,
            FormationTypeTeam2 = formationTypeTeam2
        };
    }

    public void InputBattleReplay(UserBattleReplay userBattleReplay)
    {
        BattleInputData = new BattleReplayInputData
        {
            BattleType = BattleType.BattleReplayPVP,
            UserBattleReplay = userBattleReplay
        };
    }

    public void InputBattleMultiPlayer(RoomUpdateRecv roomUpdateRecv, List<PlayerRealtimeBattle> players, MasterBattleMultiEvent masterBattleMultiEvent, MasterBattleRealtimeMode masterBattleRealtimeMode)
    {
        BattleInputData = new BattleMultiInputData
        {
            BattleType = BattleType.BattleSpecialBossRealtime,
            RoomUpdateRecv = roomUpdateRecv,
            RoomId = roomUpdateRecv.RoomInfo.Value.RoomId,
            Players = players,
            MasterBattleMultiEvent = masterBattleMultiEvent,
            MasterBattleRealtimeMode = masterBattleRealtimeMode
        };
    }

    /// <summary>
    /// The players are rebuilt by the battle from the slots of the battle info; the event and mode
    /// are those the lobby chose, as when the battle started.
    /// </summary>
    public void InputReconnectBattleMultiPlayer(BattleInfoRecv battleInfoRecv)
    {
        var lobby = Service<LobbyService>.Instance;
        var multiEvent = DataService<long, MasterData>.Instance.Get<MasterBattleMultiEvent>(lobby.MultiEventId);
        BattleInputData = new BattleMultiInputData
        {
            BattleType = BattleType.BattleSpecialBossRealtime,
            IsReconnect = true,
            BattleInfoRecv = battleInfoRecv,
            RoomId = lobby.GetBattleMultiDidntFinish(),
            Players = new List<PlayerRealtimeBattle>(),
            MasterBattleMultiEvent = multiEvent,
            MasterBattleRealtimeMode = Service<UserBattleRealtimeService>.Instance.GetBattleRealtimeMode(multiEvent, lobby.DifficultType)
        };
    }

    #endregion

    #region Play

    public void PlayBattleCampaign(UserDeck userDeck)
    {
        ((BattleCampaignInputData)BattleInputData).UserDeck = userDeck;
        PlayBattle();
    }

    /// <summary>
    /// Plays the stored input's battle with the deck chosen on the prepare screen; each battle
    /// type's input keeps it.
    /// </summary>
    public void PlayBattle(UserDeck userDeck)
    {
        if (BattleInputData is BattleCampaignInputData) ((BattleCampaignInputData)BattleInputData).UserDeck = userDeck;
        else if (BattleInputData is BattleDungeonInputData) ((BattleDungeonInputData)BattleInputData).UserDeck = userDeck;
        else if (BattleInputData is BattleCastleTowerInputData) ((BattleCastleTowerInputData)BattleInputData).UserDeck = userDeck;
        else if (BattleInputData is BattleCastleRushInputData) ((BattleCastleRushInputData)BattleInputData).UserDeck = userDeck;
        else if (BattleInputData is BattleRaidInputData) ((BattleRaidInputData)BattleInputData).UserDeck = userDeck;
        else if (BattleInputData is BattleArenaInputData) ((BattleArenaInputData)BattleInputData).UserDeck = userDeck;
        PlayBattle();
    }

    public void PlayBattleReview()
    {
        PlayBattle();
    }

    public void PlayBattleTutorial()
    {
        PlayBattle();
    }

    public void PlayBattleReplay()
    {
        PlayBattle();
    }

    public void PlayBattleMultiPlayer()
    {
        PlayBattle();
    }

    public void PlayBattleTest()
    {
        PlayBattle();
    }

    /// <summary>
    /// Plays the first battle of the list, both teams from it, as a twenty-hero test.
    /// </summary>
    public void PlayBattleTestArenaBalance(List<BattleDetailArena> battleDetails)
    {
        Service<BattleTestBalanceService>.Instance.ArenaDetails = battleDetails;
        BattleDetailArena detail = battleDetails.FirstOrDefault();
        if (detail == null)
        {
            return;
        }
        var inputData = new BattleTest20HeroesInputData
        {
            BattleType = BattleType.BattleTest20Heroes,
            HeroesTeam2 = detail.HeroesEnemy,
            FormationTypeTeam2 = detail.FormationTypeEnemy
        };
        SetTestBalance(inputData, detail);
        BattleInputData = inputData;
        PlayBattle();
    }

    /// <summary>
    /// Plays the first battle of the list: its heroes against its waves.
    /// </summary>
    public void PlayBattleTestMissionBalance(List<BattleDetailMision> battleDetails)
    {
        Service<BattleTestBalanceService>.Instance.MissionDetails = battleDetails;
        BattleDetailMision detail = battleDetails.FirstOrDefault();
        if (detail == null)
        {
            return;
        }
        var inputData = new BattleTestMissionBalanceInputData
        {
            BattleType = BattleType.BattleTestMissionBalance,
            Waves = detail.Waves,
            LeaderSummonFriend = detail.SummonHero
        };
        SetTestBalance(inputData, detail);
        BattleInputData = inputData;
        PlayBattle();
    }

    static void SetTestBalance(BattleTestBalanceInputDate inputData, BattleDetailBase detail)
    {
        inputData.HeroesTeam1 = detail.Heroes;
        inputData.FormationTypeTeam1 = detail.FormationType;
        inputData.AtkDefault = detail.AttackDefault;
        inputData.DefDefault = detail.DefDefault;
        inputData.SkillRate = detail.SkillRate;
        inputData.CounterRate = detail.CounterRate;
        inputData.SpeedAttackRate = detail.SpeedAttackRate;
        inputData.Seed = detail.Seed;
    }

    /// <summary>
    /// Loads the battle layer; a resumable battle becomes the current battle. A battle continued
    /// from the loading screen goes through the layer that initializes the user's data first.
    /// </summary>
    void PlayBattle()
    {
        if (ResumableBattleTypes.Contains(BattleInputData.BattleType))
        {
            _currentBattle = BattleInputData;
        }
        if (_continueFromLoading)
        {
            _continueFromLoading = false;
            uFrameKernel.Instance.Publish(new LoadReplayBattleLayerCommand());
        }
        else
        {
            uFrameKernel.Instance.Publish(new LoadBattleLayerCommand());
        }
    }

    #endregion

    /// <summary>
    /// Creates the view model of the stored input's battle type; the battle view model reads its
    /// input back from <see cref="BattleInputData"/>.
    /// </summary>
    public void CreateBattleViewModel()
    {
        switch (BattleInputData.BattleType)
        {
            case BattleType.BattleCampaign:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleCampaignViewModel>();
                break;
            case BattleType.BattleDungeon:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleDungeonViewModel>();
                break;
            case BattleType.BattleCastleTower:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleCastleTowerViewModel>();
                break;
            case BattleType.BattleCastleRush:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleCastleRushViewModel>();
                break;
            case BattleType.BattleRaid:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleRaidViewModel>();
                break;
            case BattleType.BattleArenaFriend:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleArenaFriendViewModel>();
                break;
            case BattleType.BattlePVP:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattlePVPViewModel>();
                break;
            case BattleType.BattleReplayPVP:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleReplayViewModel>();
                break;
            case BattleType.BattleSpecialBossRealtime:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleSpecialBossRealtimeViewModel>();
                break;
            case BattleType.BattleReview:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleReviewViewModel>();
                break;
            case BattleType.BattleTutorial:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleTutorialViewModel>();
                break;
            case BattleType.BattleTest20Heroes:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleTest20HeroesViewModel>();
                break;
            case BattleType.BattleTestMissionBalance:
                battleViewModel = Core.MVVM.MVVM.CreateViewModel<BattleTestMissionBalanceViewModel>();
                break;
        }
        battleViewModel.BattleType = BattleInputData.BattleType;
    }

    /// <summary>
    /// The battle's result is saved: it can no longer be resumed.
    /// </summary>
    public void RemoveCurrentBattle()
    {
        _currentBattle = null;
    }

    /// <summary>
    /// Asks whether to go back into an interrupted battle: a realtime battle whose room is still
    /// open, else the resumable battle. Continuing calls onContinue (the battle loads instead of
    /// home); declining or having none calls onNotContinue.
    /// </summary>
    public void CheckContinueCurrentBattle(Action onNotContinue, Action onContinue)
    {
        long battleMultiRoomId = Service<LobbyService>.Instance.GetBattleMultiDidntFinish();
        if (battleMultiRoomId > 0)
        {
            OpenPopupContinueBattle(() =>
            {
                _continueFromLoading = true;
                Service<LobbyService>.Instance.Connect(() => Service<LobbyService>.Instance.BattleReconnect(battleMultiRoomId));
                onContinue();
            }, () =>
            {
                Service<LobbyService>.Instance.SaveBattleMultiId(-1);
                onNotContinue();
            });
            return;
        }

        if (_currentBattle != null)
        {
            OpenPopupContinueBattle(() =>
            {
                _continueFromLoading = true;
                BattleInputData = _currentBattle;
                PlayBattle();
                onContinue();
            }, () =>
            {
                RemoveCurrentBattle();
                onNotContinue();
            });
            return;
        }

        onNotContinue();
    }

    static void OpenPopupContinueBattle(Action ok, Action cancel)
    {
        Action close = () => uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof(PopupContinueBattleViewModel)
        });
        uFrameKernel.Instance.Publish(new OpenPopupCommand
        {
            ContentType = typeof(PopupContinueBattleViewModel),
            AllowBack = false,
            BeforeShow = m =>
            {
                var model = (PopupContinueBattleViewModel)m;
                model.Ok = () =>
                {
                    close();
                    ok();
                };
                model.Cancel = () =>
                {
                    close();
                    cancel();
                };
            }
        });
    }

    /// <summary>
    /// Leaves the running battle when the game resets. A battle that can still be resumed keeps
    /// the tick, seed and operations it reached, so it replays to that point when continued.
    /// </summary>
    public void Kick()
    {
        if (battleViewModel != null && _currentBattle != null)
        {
            if (battleViewModel.CanResume)
            {
                _currentBattle.IsReconnect = true;
                _currentBattle.Tick = battleViewModel.Tick;
                _currentBattle.Seed = battleViewModel.Seed;
                _currentBattle.Operations = battleViewModel.Operations;
            }
            else
            {
                RemoveCurrentBattle();
            }
        }
        ClearCache();
    }

    /// <summary>
    /// Drops what belongs to the finished battle: its view model and view, the pooled battle
    /// effects, and the battle speed.
    /// </summary>
    public void ClearCache()
    {
        battleViewModel = null;
        battle = null;
        ObjectPoolManager.Instance.ClearCache();
        TimeScale = 1f;
    }
}
