using System;
using System.Collections.Generic;
using System.Linq;
using Core.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

/// <summary>
/// The battle engine shared by every mode: loads the input, builds both teams wave by wave, runs
/// the tick loop (callbacks, global cooldowns, auto picks, the skill stacks and turns) and ends the
/// battle. Each mode overrides the steps it does differently.
/// </summary>
public class BattleViewModel : BattleViewModelBase
{
    public enum SummonLeaderType
    {
        None,
        Will,
        Used
    }

    class TickCallBack
    {
        public int TicksLeft;
        public Action Callback;
    }

    #region Public variables

    public BattleInputData BattleInputData { get; set; }

    public MasterSettingBattle BattleConfigData { get; set; }

    public BattleMultiInputData BattleMultiInputData { get; set; }

    public WaitingForNextAction CallBackNextAction { get; set; }

    public List<HeroBattleViewModel> AllHeroes { get; set; }

    public List<HeroBattleViewModel> HeroesCanAttack { get; set; }

    public List<HeroBattleViewModel> HeroesCanAttackWhenDeath { get; set; }

    public List<HeroBattleViewModel> HeroesWillBeCache { get; set; }

    public List<HeroBattleViewModel> ListHeroesDeathInTurn { get; set; }

    public List<HeroBattleViewModel> HeroesAttackNormal { get; set; }

    public List<HeroBattleViewModel> HeroesPrepareAttackNormal { get; set; }

    public HeroBattleViewModel HeroIsReflectedDamageAndDeathInTurnHero { get; set; }

    public HeroBattleViewModel CurrentHeroUseTurn { get; set; }

    public List<TeamBattlePlayerViewModel> TeamPlayers { get; set; }

    public List<WaveBattleBase> WavesTeam1 { get; set; }

    public List<WaveBattleBase> WavesTeam2 { get; set; }

    public List<HeroBattleViewModel> ListMosterDeath { get; set; }

    public List<HeroBattleViewModel> ListBossDeath { get; set; }

    public List<long> BackgroundAssetBundles { get; set; }

    public List<long> GroundAssetBundles { get; set; }

    public List<long> FrontgroundAssetBundles { get; set; }

    public List<long> MidgroundAssetBundles { get; set; }

    public long BackgroundEnvironmentId { get; set; }

    public long BackgroundMusicId { get; set; }

    public UserHero LeaderOfTeam1 { get; set; }

    public UserHero SummonLeader { get; set; }

    public LeaderHelper LeaderHelper { get; set; }

    public SummonLeaderType SummonLeaderState { get; set; }

    public BattleResultData battleResultData;

    public float PowerTeam1 { get; set; }
    public float PowerTeam2Atk { get; set; }
    public float PowerTeam2Hp { get; set; }
    public float PowerTeam2Spd { get; set; }
    public float PowerTeam2Def { get; set; }

    public int AtkDefault { get; set; }
    public int DefDefault { get; set; }
    public int SkillRate { get; set; }
    public int CounterRate { get; set; }
    public int SpeedAttackRate { get; set; }

    public int Tick { get; set; }

    public float TickInterval { get; set; }

    public float CurrentTick { get; set; }

    public int LimitTickWhenReconnect { get; set; }

    public int TickOverlocking { get; set; }

    public bool IsOverclocking { get; set; }

    public bool IsReconnecting { get; set; }

    public bool IsBattleRealtime { get; set; }

    public bool IsLoadDataBattleDone { get; set; }

    public List<Operation> Operations { get; set; }

    public int OperationIndex { get; set; }

    public Operation CurrentOperation { get; set; }

    public bool IsFastBattle { get; set; }

    public bool IsRunning { get; set; }

    public bool IsInitiated { get; set; }

    public bool IsStarting { get { return _isStarting; } }

    public bool CanResume { get; set; }

    public bool CanUseCameraWord { get; set; }

    public bool CanShowPickSkill { get; set; }

    public bool IsShowPickSkill { get; set; }

    public bool CanClickSkill { get; set; }

    public bool IsVerifyFail { get; set; }

    public bool IsVerifying { get; set; }

    public VerifyResource VerifyResource { get; set; }

    public bool IsTestResume { get; set; }

    public bool TestOvertime { get; set; }

    /// <summary>
    /// The cheat panel ends the battle at once with the given result.
    /// </summary>
    public void CheatBattle(BattleState state)
    {
        BattleState = state;
        PrepareSaveData();
    }

    public string TestStuckBattle { get; set; }

    public string TestStuckResult { get; set; }

    public string TestStuckLayer { get; set; }

    public OptimizeUIType OptimizeUIType { get; set; }

    public Action BattleOvertime { get; set; }

    public Action ResetEffects { get; set; }

    public LoadingForBattleViewModel LoadingForBattle { get; set; }

    public bool IsTurnTeam1 { get; set; }

    public bool IsAutoCastForTeam1 { get; set; }

    public bool IsAutoCastForTeam2 { get; set; }

    public float GlobalCDConstant { get; set; }

    public float GlobalCDFirstConstant { get; set; }

    public float GlobalCDTeam1 { get; set; }

    public int HeroTurn { get; set; }

    public int QueueSkill { get; set; }

    public int CurrentTeam { get; set; }

    public int IndexAutoIncrease { get; set; }

    public bool IsHeroDefaultStandAtAnchorPoint { get; set; }

    public virtual bool IsForceBattle
    {
        get { return false; }
    }

    #endregion

    #region Protected variables

    protected bool _isStarting;
    protected int _bufferTick;
    protected float _globalCDTeam2;
    protected bool _canUseSkillTeam1;
    protected bool _canUseSkillTeam2;
    protected bool _isPassFirstGlobalCDTeam1;
    protected bool _isPassFirstGlobalCDTeam2;
    protected List<SkillBattle> _team1StackSkill;
    protected List<SkillBattle> _team2StackSkill;
    protected int _defaultLimitTickToOverlocking = 100;
    protected float _defaultTimeScaleToReconnect = 10f;
    protected System.Random _random;

    List<TickCallBack> _callbacks;

    #endregion

    #region Init and load

    public override void InitViewModel()
    {
        base.InitViewModel();
        CallBackNextAction = new WaitingForNextAction();
        _callbacks = new List<TickCallBack>();
    }

    /// <summary>
    /// Resets the clock, lists and turn gates, then reads the input and builds both sides.
    /// </summary>
    public virtual void InitBattle()
    {
        BattleConfigData = Service<MasterSettingService>.Instance.SettingBattle;
        CallBackNextAction = new WaitingForNextAction();
        _callbacks = new List<TickCallBack>();
        AllHeroes = new List<HeroBattleViewModel>();
        HeroesCanAttack = new List<HeroBattleViewModel>();
        HeroesCanAttackWhenDeath = new List<HeroBattleViewModel>();
        HeroesWillBeCache = new List<HeroBattleViewModel>();
        ListHeroesDeathInTurn = new List<HeroBattleViewModel>();
        HeroesAttackNormal = new List<HeroBattleViewModel>();
        HeroesPrepareAttackNormal = new List<HeroBattleViewModel>();
        TeamPlayers = new List<TeamBattlePlayerViewModel>();
        WavesTeam1 = new List<WaveBattleBase>();
        WavesTeam2 = new List<WaveBattleBase>();
        ListMosterDeath = new List<HeroBattleViewModel>();
        ListBossDeath = new List<HeroBattleViewModel>();
        BackgroundAssetBundles = new List<long>();
        GroundAssetBundles = new List<long>();
        FrontgroundAssetBundles = new List<long>();
        MidgroundAssetBundles = new List<long>();
        Operations = new List<Operation>();
        _team1StackSkill = new List<SkillBattle>();
        _team2StackSkill = new List<SkillBattle>();

        Tick = 0;
        _bufferTick = 0;
        TickInterval = GameDefine.TICK_INTERVAL;
        _isStarting = false;
        IsRunning = false;
        IsFinishBattle = false;
        BattleState = BattleState.BattleIsNone;
        CurrentTurn = 1;
        CurrentTeam = 0;
        HeroTurn = 0;
        IsTurnTeam1 = true;
        QueueSkill = GetQueueSkillOfSetting();
        GlobalCDConstant = BattleConfigData.GlobalCD;
        GlobalCDFirstConstant = BattleConfigData.GlobalCDFirst;
        GlobalCDTeam1 = GlobalCDFirstConstant;
        _globalCDTeam2 = GlobalCDFirstConstant;
        _canUseSkillTeam1 = true;
        _canUseSkillTeam2 = false;
        _isPassFirstGlobalCDTeam1 = false;
        _isPassFirstGlobalCDTeam2 = false;
        IsAutoCastForTeam1 = false;
        IsAutoCastForTeam2 = true;
        CanUseCameraWord = true;
        CanShowPickSkill = true;
        CanClickSkill = true;
        SummonLeaderState = SummonLeaderType.None;
        AtkDefault = 100;
        DefDefault = 100;
        SkillRate = 100;
        CounterRate = 100;
        SpeedAttackRate = 100;

        LoadInputData();
        if (BattleInputData != null)
        {
            BattleType = BattleInputData.BattleType;
            IsFastBattle = BattleInputData.IsFastBattle;
            Seed = BattleInputData.Seed;
            if (BattleInputData.Operations != null)
            {
                Operations = BattleInputData.Operations;
            }
        }
        LoadOtherData();
        _random = new System.Random(Seed);
        AddBackgroundData();
        LoadBGMusic();
        CreateTotalAlly();
        CreateTotalEnemy();
        // Set once the enemy waves are made: the views write the wave and the wave count from it.
        CurrentWave = 0;
        PrepareHeroesForTeamAlly();
        PrepareHeroesForTeamEnemy();
        PrepareFirstTime();
    }

    /// <summary>
    /// The skill queue the player chose in the settings; 4 and 5 count only during the pass bonus
    /// X5 period, as the settings popup shows them, else 3.
    /// </summary>
    int GetQueueSkillOfSetting()
    {
        var queueSkill = Service<SettingService>.Instance.GetSetting().QueueSkill;
        if (queueSkill > 3 && !(queueSkill <= 5 && Service<PassBonusService>.Instance.IsDuringPassBonusBookX5))
        {
            return 3;
        }
        return queueSkill;
    }

    protected virtual void LoadInputData()
    {
        BattleInputData = BattleManager.Instance.BattleInputData;
        PowerTeam1 = BattleInputData.PowerTeam1;
        PowerTeam2Atk = BattleInputData.PowerTeam2Atk;
        PowerTeam2Hp = BattleInputData.PowerTeam2Hp;
        PowerTeam2Spd = BattleInputData.PowerTeam2Spd;
        PowerTeam2Def = BattleInputData.PowerTeam2Def;
    }

    protected virtual void LoadOtherData()
    {
    }

    protected virtual void AddBackgroundData()
    {
    }

    public virtual void LoadBGMusic()
    {
        if (BackgroundMusicId == 0)
        {
            BackgroundMusicId = Service<MasterSettingService>.Instance.GetMusicByType("NormalBattle");
        }
    }

    protected virtual List<long> GetWavesId()
    {
        return new List<long>();
    }

    protected virtual void CreateTotalAlly()
    {
    }

    /// <summary>
    /// One enemy wave a master wave id, in the order GetWavesId gives; a master wave names no
    /// formation, so its enemies stand in the basic one.
    /// </summary>
    protected virtual void CreateTotalEnemy()
    {
        var basicFormation = DataService<long, MasterData>.Instance.GetAll<MasterFormation>().FirstOrDefault(x => x.Type == FormationType.Basic);
        foreach (var waveId in GetWavesId())
        {
            var masterWave = DataService<long, MasterData>.Instance.Get<MasterWave>(waveId);
            var wave = new WaveBattleEnemy();
            wave.MasterWave = masterWave;
            wave.Formation = new UserFormation { MasterId = basicFormation != null ? basicFormation.Id : 0, Level = 1 };
            foreach (var enemyOfWave in masterWave.Enemies)
            {
                var hero = new HeroEnemy
                {
                    MasterId = enemyOfWave.EnemyId,
                    Level = enemyOfWave.Level,
                    Rarity = enemyOfWave.Rarity,
                };
                wave.HeroesData.Add(hero);
                AddHeroEnemy(wave, hero, enemyOfWave.Level, enemyOfWave.SlotIndex, enemyOfWave);
            }
            WavesTeam2.Add(wave);
        }
    }

    /// <summary>
    /// The battle's first moves, once both teams' heroes stand in it.
    /// </summary>
    protected virtual void PrepareFirstTime()
    {
        PrepareHeroesCanAttack();
    }

    /// <summary>
    /// The player's wave from the deck: each hero in its slot of the deck's formation.
    /// </summary>
    protected void CreateWaveForTeam1(UserDeck userDeck, UserInfo userInfo)
    {
        var wave = new WaveBattlePlayer();
        wave.Deck = userDeck;
        wave.UserInfo = userInfo;
        wave.Formation = userDeck.UserFormation;
        foreach (var slot in userDeck.UserHeroIdList.OrderBy(x => x.SlotIndex))
        {
            var userHero = DataService<long, UserData>.Instance.Get<UserHero>(slot.UserHeroId);
            if (userHero == null)
            {
                continue;
            }
            wave.HeroesData.Add(userHero);
            var heroViewModel = CreateHeroViewModel(userHero, true);
            heroViewModel.SlotIndex = slot.SlotIndex;
            wave.Heroes.Add(heroViewModel);
            if (LeaderOfTeam1 == null)
            {
                LeaderOfTeam1 = userHero;
            }
        }
        WavesTeam1.Add(wave);
    }

    protected void CreateListUserFormation(WaveBattleBase wave, UserFormation formation)
    {
        wave.Formation = formation;
        wave.Formations.Add(formation);
    }

    /// <summary>
    /// Adds every formation of the player to the wave; the wave's own Formation is left as set.
    /// </summary>
    protected void CreateListUserFormationForPlayer(WaveBattleBase wave, List<UserFormation> formations)
    {
        wave.Formations.AddRange(formations);
    }

    /// <summary>
    /// The enemy's view model in its slot; the caller has put the hero in the wave's data.
    /// </summary>
    protected void AddHeroEnemy(WaveBattleBase wave, HeroBase hero, int level, int slotIndex, EnemyOfWave enemyOfWave)
    {
        var heroViewModel = CreateHeroViewModel(hero, false);
        heroViewModel.SlotIndex = slotIndex;
        heroViewModel.IsBoss = enemyOfWave.IsBoss;
        wave.Heroes.Add(heroViewModel);
    }

    public HeroBattleViewModel CreateHeroViewModel(HeroBase hero, bool isTeam1)
    {
        var heroViewModel = MVVM.CreateViewModel<HeroBattleViewModel>();
        heroViewModel.Hero = hero;
        heroViewModel.IsTeam1 = isTeam1;
        heroViewModel.Camp = isTeam1 ? 1 : 2;
        heroViewModel.FoeCamp = isTeam1 ? 2 : 1;
        heroViewModel.Index = ++IndexAutoIncrease;
        return heroViewModel;
    }

    /// <summary>
    /// The current wave of team 1 joins the battle at its anchor points.
    /// </summary>
    protected virtual void PrepareHeroesForTeamAlly()
    {
        if (WavesTeam1.Count <= CurrentTeam)
        {
            return;
        }
        var wave = WavesTeam1[CurrentTeam];
        foreach (var hero in wave.Heroes)
        {
            Heroes.Add(hero);
            PrepareHeroOfWave(hero, wave, GetAnchorPointForTeam1(wave.Formation, hero.SlotIndex - 1), IsShowHPOfAlly());
        }
        ListSkillBattleIconManager.Clear();
        Execute(new CreateListSkillBattleIconManagerCommand());
    }

    /// <summary>
    /// The current wave of team 2 joins the battle at its anchor points.
    /// </summary>
    protected virtual void PrepareHeroesForTeamEnemy()
    {
        if (WavesTeam2.Count <= CurrentWave)
        {
            return;
        }
        var wave = WavesTeam2[CurrentWave];
        foreach (var hero in wave.Heroes)
        {
            HeroesEnemy.Add(hero);
            PrepareHeroOfWave(hero, wave, GetAnchorPointForTeam2(wave.Formation, hero.SlotIndex - 1), IsShowHPOfEnemy());
        }
        PlayMusicOfBoss(wave is WaveBattleEnemy ? ((WaveBattleEnemy)wave).MasterWave : null);
    }

    /// <summary>
    /// A hero of the wave joins the battle: it stands at its anchor point from this tick on, with
    /// its health bar loaded but hidden where that side's health is shown.
    /// </summary>
    private void PrepareHeroOfWave(HeroBattleViewModel hero, WaveBattleBase wave, Vector3 anchorPoint, bool isShowHP)
    {
        hero.UserFormation = wave.Formation;
        hero.InitHero();
        AllHeroes.Add(hero);
        hero.AnchorPositionDefault = anchorPoint;
        hero.CheckUpdateAnchorPoint();
        hero.NextPositionModel = hero.AnchorPosition;
        hero.PositionModel = hero.NextPositionModel;
        hero.Tick = Tick;
        if (isShowHP)
        {
            hero.Execute(new LoadHealthBarCommand());
            hero.Execute(new DisableHealthBarCommand());
        }
    }

    protected virtual void PrepareHeroesCanAttack()
    {
        HeroesCanAttack.Clear();
        HeroesCanAttack.AddRange(AllHeroes.Where(x => !x.IsDead));
        SortListHeroes();
    }

    public virtual void PlayMusicOfBoss(MasterWave wave)
    {
    }

    /// <summary>
    /// The battle is built from its input; once the common battle resources and every hero's spine
    /// are on the device, the view sets itself up (VerifyResourceDone) and then loads the battle.
    /// </summary>
    public override void CreateBattle(CreateBattleCommand command)
    {
        base.CreateBattle(command);
        InitBattle();
        var heroesTeam1 = WavesTeam1.SelectMany(x => x.HeroesData).ToList();
        var heroes = heroesTeam1.Concat(WavesTeam2.SelectMany(x => x.HeroesData)).ToList();
        var skeletons = BattleManager.Instance.AllSkeCommonInBattle.Concat(heroes.Select(x => x.CurrentSpine)).Where(x => x > 0).Distinct().ToList();
        var resources = BattleManager.Instance.AllSoundCommonInBattle.Concat(BattleManager.Instance.AllEffectCommonInBattle).Distinct().ToList();
        VerifyResourceManager.Instance.Verify(new List<long>(), skeletons, resources, verify =>
        {
            VerifyResource = verify;
            verify.HeroesTeam1.AddRange(heroesTeam1);
            verify.HeroesNeedVerify.AddRange(heroes.Select(x => new HeroVerify { Hero = x }));
            Execute(new VerifyResourceDoneCommand { BeforeLoadBattle = LoadBattle });
        });
    }

    /// <summary>
    /// The battle gets ready: the camera comes in, the opening conversation plays if the mode has
    /// one, then the start animation, and the fight begins.
    /// </summary>
    public override void PrepareBattle(PrepareBattleCommand command)
    {
        base.PrepareBattle(command);
        PrepareCamera();
        BattleState = BattleState.BattleIsPrepare;
        IsRunning = true;
        Action start = () =>
        {
            Execute(new AnimationForStartBattleCommand());
            AddCallBack(GameDefine.TIME_OF_ANIMATION_START, StartFightWhenAppeared);
        };
        if (!HasShowConversationOpening(start))
        {
            start();
        }
    }

    /// <summary>
    /// The pause menu: the battle stops while it is open; closing it goes on with the choice made
    /// there (back to the battle, home, or give up).
    /// </summary>
    public override void OpenMenu(OpenMenuCommand command)
    {
        base.OpenMenu(command);
        if (IsFinishBattle)
        {
            return;
        }
        PauseBattle(true);
        uFrameKernel.Instance.Publish(new OpenPopupCommand
        {
            ContentType = typeof(PopupPauseBattleViewModel),
            AllowBack = true,
            BeforeClose = vm =>
            {
                var menu = (PopupPauseBattleViewModel)vm;
                switch (menu.ButtonPopupPauseBattleState)
                {
                    case PopupPauseBattleViewModel.ButtonPopupPauseBattle.Ok:
                        menu.ExecuteOkQuit();
                        break;
                    case PopupPauseBattleViewModel.ButtonPopupPauseBattle.OkContinue:
                        menu.ExecuteContinueQuit();
                        break;
                    default:
                        menu.ExecuteCancelQuit();
                        break;
                }
            }
        });
    }

    /// <summary>
    /// Leaving the battle (the pause menu's home, the result screen's buttons): back to the main
    /// scene.
    /// </summary>
    public override void Quit(QuitCommand command)
    {
        base.Quit(command);
        BackToMainScene();
    }

    public virtual void LoadBattle()
    {
        foreach (var hero in Heroes)
        {
            hero.Direction = 1;
        }
        foreach (var hero in HeroesEnemy)
        {
            hero.Direction = -1;
        }
        IsLoadDataBattleDone = true;
        Execute(new LoadBattleDoneCommand());
        Execute(new PrepareBattleCommand());
    }

    protected virtual void PrepareCamera()
    {
        Execute(new FadeInCameraBattleCommand() { Argument = 0f });
    }

    protected virtual Vector3 GetPositionCameraDefault()
    {
        return GameDefine.CameraPositionDefault;
    }

    public virtual Vector3 GetAnchorPointForTeam1(UserFormation userFormation, int heroIndex, int teamIndex = 0)
    {
        return PositionManager.Instance.GetPositionForTeamByDeck(true, userFormation.MasterFormation.Type, heroIndex);
    }

    public virtual Vector3 GetAnchorPointForTeam2(UserFormation userFormation, int heroIndex, int teamIndex = 0)
    {
        return PositionManager.Instance.GetPositionForTeamByDeck(false, userFormation.MasterFormation.Type, heroIndex);
    }

    public virtual long GetBossIcon()
    {
        return 0;
    }

    protected virtual List<long> GetHeroIcons()
    {
        return Heroes.Select(x => x.Hero.MasterId).ToList();
    }

    #endregion

    #region Tick loop

    /// <summary>
    /// One frame: the tick's work and due callbacks; the clock moves only while the battle is
    /// preparing, running or between waves.
    /// </summary>
    public virtual void Update()
    {
        if (BattleState != BattleState.BattleIsNone)
        {
            UpdateTick();
            UpdateCallBack();
            if (BattleState == BattleState.BattleIsStart || BattleState == BattleState.BattleIsFinishWave ||
                BattleState == BattleState.BattleIsPrepare)
            {
                Tick++;
            }
        }
        else
        {
            UpdateCallBack();
        }
    }

    public virtual void UpdateTick()
    {
        CheckForEachTick();
        CheckStartFightWhenUpdateTick();
        CheckGlobalCDWhenUpdateTick();
        CheckAIAutoPickSkill();
        CheckUpdateHeroesAndProjectilesWhenUpdateTick();
    }

    /// <summary>
    /// Runs the callbacks whose time has come, in the order they were added; each call is one tick
    /// interval of battle time, also once the battle has ended and its tick stands still.
    /// </summary>
    public void UpdateCallBack()
    {
        for (int i = 0; i < _callbacks.Count; i++)
        {
            var item = _callbacks[i];
            if (item.TicksLeft-- <= 0)
            {
                _callbacks.RemoveAt(i--);
                item.Callback();
            }
        }
    }

    /// <summary>
    /// Calls back after the given seconds of battle time.
    /// </summary>
    public void AddCallBack(float time, Action callback)
    {
        _callbacks.Add(new TickCallBack
        {
            TicksLeft = Mathf.CeilToInt(time / TickInterval),
            Callback = callback
        });
    }

    protected virtual void CheckForEachTick()
    {
    }

    protected virtual void CheckStartFightWhenUpdateTick()
    {
    }

    protected virtual void CheckGlobalCDWhenUpdateTick()
    {
        if (!_isStarting)
        {
            return;
        }
        if (GlobalCDTeam1 > 0)
        {
            GlobalCDTeam1 -= TickInterval;
            if (GlobalCDTeam1 <= 0)
            {
                _isPassFirstGlobalCDTeam1 = true;
            }
        }
        if (_globalCDTeam2 > 0)
        {
            _globalCDTeam2 -= TickInterval;
            if (_globalCDTeam2 <= 0)
            {
                _isPassFirstGlobalCDTeam2 = true;
            }
        }
    }

    protected virtual void CheckAIAutoPickSkill()
    {
        if (!_isStarting)
        {
            return;
        }
        CheckUpdateAIAutoPickSkillRealtime();
    }

    /// <summary>
    /// An auto team picks its castable skills into its stack, lowest cooldown first.
    /// </summary>
    public virtual void CheckUpdateAIAutoPickSkillRealtime(bool isImmediate = false, bool isOnlyTeam1 = false)
    {
        if (IsAutoCastForTeam1 && (isImmediate || GlobalCDTeam1 <= 0))
        {
            AutoPickSkill(true);
        }
        if (!isOnlyTeam1 && IsAutoCastForTeam2 && (isImmediate || _globalCDTeam2 <= 0))
        {
            AutoPickSkill(false);
        }
    }

    void AutoPickSkill(bool isTeam1)
    {
        var stack = GetStackSkillByTeam(isTeam1);
        foreach (var skill in GetSkillsCanCast(isTeam1))
        {
            if (!stack.Contains(skill) && CanPickSkillIntoStack(stack, skill, isTeam1))
            {
                stack.Add(skill);
            }
        }
    }

    protected virtual List<SkillBattle> GetSkillsCanCast(bool isTeam1)
    {
        var skills = new List<SkillBattle>();
        foreach (var hero in AllHeroes)
        {
            if (hero.IsTeam1 != isTeam1 || hero.IsDead || !hero.CanUse)
            {
                continue;
            }
            foreach (var skill in hero.SkillsActive)
            {
                if (skill.CurrentCD <= 0 && CanUseSkillActive(hero, skill))
                {
                    skills.Add(skill);
                }
            }
        }
        skills.Sort((x, y) => x.CurrentCD.CompareTo(y.CurrentCD));
        return skills;
    }

    protected virtual void CheckUpdateHeroesAndProjectilesWhenUpdateTick()
    {
        for (int i = 0; i < AllHeroes.Count; i++)
        {
            AllHeroes[i].Update(TickInterval);
        }
        for (int i = 0; i < Projectiles.Count; i++)
        {
            var projectile = Projectiles[i];
            projectile.Update(TickInterval);
            if (projectile.IsRemove)
            {
                Projectiles.RemoveAt(i--);
            }
        }
        for (int i = 0; i < AllHeroes.Count; i++)
        {
            if (AllHeroes[i].IsRemoved)
            {
                AllHeroes.RemoveAt(i--);
            }
        }
    }

    public virtual void LogicOverlocking()
    {
        if (IsOverclocking && Tick >= TickOverlocking)
        {
            EndReconnect();
        }
    }

    public virtual void EndReconnect()
    {
        IsOverclocking = false;
        IsReconnecting = false;
    }

    #endregion

    #region Fight and turns

    /// <summary>
    /// The wave has come in: the mode's appear and enemy-appear conversations, where it has them,
    /// play (or wait for what they wait for) before the fight starts.
    /// </summary>
    protected void StartFightWhenAppeared()
    {
        Action enemyAppeared = () =>
        {
            if (!HasShowConversationEnemyAppear(StartFight))
            {
                StartFight();
            }
        };
        if (!HasShowConversationAppear(enemyAppeared))
        {
            enemyAppeared();
        }
    }

    public virtual void StartFight()
    {
        Execute(new FightCommand());
        BattleState = BattleState.BattleIsStart;
        IsRunning = true;
        CallBackNextAction.SetActionCallBack(StartFightWhenStartPassiveDone, true);
        CallBackNextAction.Increase();
        foreach (var unit in HeroesCanAttack.ToList())
        {
            unit.AnchorPosition = unit.PositionModel;
            unit.ActionIdle();
            unit.CheckStartSkillPassiveWhenStartBattle(() =>
            {
                unit.StartSkillPassiveWhenStartBattleForFirst();
                unit.StartSkillPassiveWhenStartBattleForSecond();
            });
        }
        CallBackNextAction.Decrease();
    }

    protected virtual void StartFightWhenStartPassiveDone()
    {
        _isStarting = true;
        _bufferTick = Tick;
        CheckHeroesCanInvisible();
        CheckTurnForTeam();
    }

    /// <summary>
    /// The first skill of the stack of the team whose turn it is casts, once its gate is open;
    /// with an empty stack the next hero in line attacks normally.
    /// </summary>
    protected virtual void CheckTurnForTeam()
    {
        CheckAddHeroesIntoCache();
        var stack = GetStackSkillByTeam(IsTurnTeam1);
        var canUse = IsTurnTeam1 ? _canUseSkillTeam1 : _canUseSkillTeam2;
        if (canUse && stack.Count > 0)
        {
            var skillBattle = stack[0];
            stack.RemoveAt(0);
            Execute(new ChangeStackSkillCommand { Argument = true });
            CurrentHeroUseTurn = skillBattle.Caster as HeroBattleViewModel;
            if (skillBattle.Caster.FindTargets(skillBattle))
            {
                skillBattle.Caster.PrepareToStartTurn();
            }
            else
            {
                skillBattle.ResetSkill();
                AddCallBack(TickInterval, CheckTurnForTeam);
            }
            return;
        }
        CheckAttackNormal();
    }

    protected virtual void CheckAttackNormal()
    {
        CheckEndOverallTurn();
        var hero = HeroesCanAttack.FirstOrDefault(x => x.IsTeam1 == IsTurnTeam1 && !x.IsDead && x.CanUse)
            ?? HeroesCanAttack.FirstOrDefault(x => !x.IsDead && x.CanUse);
        if (hero == null)
        {
            AddCallBack(TickInterval, CheckTurnForTeam);
            return;
        }
        HeroesCanAttack.Remove(hero);
        CurrentHeroUseTurn = hero;
        IsTurnTeam1 = hero.IsTeam1;
        HandleHeroTurn(hero);
    }

    protected void HandleHeroTurn()
    {
        if (CurrentHeroUseTurn != null)
        {
            HandleHeroTurn(CurrentHeroUseTurn);
        }
    }

    /// <summary>
    /// The hero attacks normally those its normal attack finds; one that finds none ends its turn.
    /// </summary>
    protected void HandleHeroTurn(HeroBattleViewModel hero)
    {
        hero.IsUsingAttackNormal = true;
        var skill = hero.GetSkillNormalWillCast();
        if (skill == null || !hero.FindTargets(skill))
        {
            EndTurnForUnit();
            return;
        }
        hero.PrepareToStartTurn();
    }

    protected void HandleOverallTurn(List<HeroBattleViewModel> heroes)
    {
        foreach (var hero in heroes)
        {
            if (!hero.IsDead)
            {
                hero.HandleOverallTurn();
            }
        }
    }

    protected virtual void CheckEndOverallTurn()
    {
        if (HeroesCanAttack.Count == 0)
        {
            CurrentTurn++;
            CheckCurrentTurn();
            HandleOverallTurn(AllHeroes.ToList());
            ResetOverallTurn();
        }
    }

    protected virtual void CheckCurrentTurn()
    {
    }

    public virtual void ResetOverallTurn()
    {
        HeroesCanAttack.Clear();
        HeroesCanAttackWhenDeath.Clear();
        foreach (var hero in AllHeroes)
        {
            if (hero.IsDead)
            {
                HeroesCanAttackWhenDeath.Add(hero);
            }
            else
            {
                HeroesCanAttack.Add(hero);
            }
        }
        SortListHeroes();
    }

    /// <summary>
    /// Faster heroes act first.
    /// </summary>
    public virtual void SortListHeroes()
    {
        SortListHeroesForTeam(HeroesCanAttack);
    }

    public void SortListHeroesForTeam(List<HeroBattleViewModel> heroes)
    {
        heroes.Sort((x, y) => y.HeroStatsInfo.Spd.CompareTo(x.HeroStatsInfo.Spd));
    }

    public List<HeroBattleViewModel> AllHeroesAreSorted()
    {
        var heroes = AllHeroes.Where(x => !x.IsDead).ToList();
        SortListHeroesForTeam(heroes);
        return heroes;
    }

    public virtual void EndTurnForUnit(bool isAttackNormal = true)
    {
        CallBackNextAction.SetActionCallBack(ChangeTurnForTeam, true);
        CallBackNextAction.Increase();
        HeroTurn++;
        CheckBeforeChangeTurnForTeam();
        CallBackNextAction.Decrease();
    }

    public virtual void EndTurnForTeamBattlePlayer()
    {
        EndTurnForUnit(false);
    }

    protected void CheckBeforeChangeTurnForTeam()
    {
        foreach (var hero in ListHeroesDeathInTurn.ToList())
        {
            RemoveHeroDead(hero);
        }
        ListHeroesDeathInTurn.Clear();
        HeroIsReflectedDamageAndDeathInTurnHero = null;
    }

    /// <summary>
    /// Ends the wave or the battle when a side is gone, else passes the turn to the other team.
    /// </summary>
    protected void ChangeTurnForTeam()
    {
        CurrentHeroUseTurn = null;
        if (CheckChangeBattleState())
        {
            return;
        }
        CheckChangeBattleStateDone();
    }

    /// <summary>
    /// The battle goes on after a turn: the other team's turn comes.
    /// </summary>
    protected virtual void CheckChangeBattleStateDone()
    {
        IsTurnTeam1 = !IsTurnTeam1;
        if (IsTurnTeam1)
        {
            GlobalCDTeam1 = Math.Max(GlobalCDTeam1, GlobalCDConstant);
        }
        else
        {
            _globalCDTeam2 = Math.Max(_globalCDTeam2, GlobalCDConstant);
        }
        AddCallBack(TickInterval, CheckTurnForTeam);
    }

    /// <summary>
    /// True when the battle or the wave has ended.
    /// </summary>
    protected bool CheckChangeBattleState()
    {
        if (BattleState == BattleState.BattleIsWin || BattleState == BattleState.BattleIsLose)
        {
            return true;
        }
        if (GetAllHeroesAreLiveByTeam(true).Count == 0)
        {
            BattleState = BattleState.BattleIsLose;
            PrepareSaveData();
            return true;
        }
        if (GetAllHeroesAreLiveByTeam(false).Count == 0)
        {
            CheckEndWaveBattle();
            return true;
        }
        return false;
    }

    protected void CheckEndWaveBattle()
    {
        OnFinishWave(CurrentWave);
        if (CurrentWave + 1 < WavesTeam2.Count)
        {
            BattleState = BattleState.BattleIsFinishWave;
            Execute(new MoveNextWaveCommand());
        }
        else
        {
            BattleState = BattleState.BattleIsWin;
            PrepareSaveData();
        }
    }

    protected virtual void OnFinishWave(int waveIndex)
    {
    }

    /// <summary>
    /// The next enemy wave comes in and the fight goes on.
    /// </summary>
    public override void MoveNextWave(MoveNextWaveCommand command)
    {
        base.MoveNextWave(command);
        foreach (var hero in HeroesEnemy.ToList())
        {
            AllHeroes.Remove(hero);
        }
        HeroesEnemy.Clear();
        CurrentWave++;
        PrepareHeroesForTeamEnemy();
        ResetOverallTurn();
        ResetAllGlobalCD();
        IsTurnTeam1 = true;
        BattleState = BattleState.BattleIsPrepare;
        AddCallBack(0.5f, StartFightWhenAppeared);
    }

    public virtual void ResetAllGlobalCD()
    {
        GlobalCDTeam1 = GlobalCDFirstConstant;
        _globalCDTeam2 = GlobalCDFirstConstant;
        _isPassFirstGlobalCDTeam1 = false;
        _isPassFirstGlobalCDTeam2 = false;
    }

    public virtual void Recover()
    {
        IsFinishBattle = false;
        IsRunning = true;
        Execute(new SetEnableForOverlayCommand { Argument = false });
        GlobalCDTeam1 = GlobalCDFirstConstant;
        foreach (var hero in Heroes)
        {
            hero.ActionBuyBack();
        }
        foreach (var hero in HeroesEnemy)
        {
            if (!hero.IsDead)
            {
                hero.ActionIdle();
            }
        }
        ResetOverallTurn();
        IsTurnTeam1 = true;
        BattleState = BattleState.BattleIsPrepare;
        AddCallBack(0.5f, StartFight);
    }

    #endregion

    #region Skill stack

    public List<SkillBattle> GetStackSkillByTeam(bool isTeam1)
    {
        return isTeam1 ? _team1StackSkill : _team2StackSkill;
    }

    /// <summary>
    /// Whether the hero is under the control effect: a count above zero, as HeroBattleViewModel
    /// reads its own stun.
    /// </summary>
    public static bool HaveBuffAffects(Dictionary<BuffControlEffectType, int> buffsEffect, BuffControlEffectType type)
    {
        return buffsEffect != null && buffsEffect.ContainsKey(type) && buffsEffect[type] > 0;
    }

    /// <summary>
    /// The centre of the targets: the mean of their model positions (zero for no target).
    /// </summary>
    public Vector3 GetPointOfTargets(List<HeroBattleViewModel> targets)
    {
        if (targets == null || targets.Count == 0)
        {
            return Vector3.zero;
        }
        Vector3 sum = Vector3.zero;
        foreach (var target in targets)
        {
            sum += target.PositionModel;
        }
        return sum / targets.Count;
    }

    /// <summary>
    /// Whether the side may cast from its skill stack now, as CheckTurnForTeam reads it.
    /// </summary>
    public bool CanUseSkill(bool isTeam1)
    {
        return isTeam1 ? _canUseSkillTeam1 : _canUseSkillTeam2;
    }

    public List<SkillBattle> GetTeam1StackSkill()
    {
        return _team1StackSkill;
    }

    /// <summary>
    /// The skill an attack or skill animation plays, matched by name as GetSkillBattleByAnimationType
    /// matches them (Atk1 to Atk1, Skill3 to Skill3).
    /// </summary>
    public static SkillType GetSkillTypeByAnimationType(AnimationType animationType)
    {
        return (SkillType)Enum.Parse(typeof(SkillType), animationType.ToString(), true);
    }

    public bool HasExistedSkill(int heroIndex, int skillIndex)
    {
        return _team1StackSkill.Any(x => x.Caster.Index == heroIndex && x.Index == skillIndex);
    }

    /// <summary>
    /// The skill's place in its team's stack (-1 when not stacked); the icon shows it as the pick order.
    /// </summary>
    public int CheckSkillInStack(SkillBattle skillBattle)
    {
        var index = _team1StackSkill.IndexOf(skillBattle);
        return index >= 0 ? index : _team2StackSkill.IndexOf(skillBattle);
    }

    public virtual bool CanPickSkillIntoStack(List<SkillBattle> skillsWillCast, SkillBattle skillBattle, bool isTeam1)
    {
        return skillsWillCast.Count < QueueSkill;
    }

    public virtual bool CanUseSkillActive(HeroBattleViewModel hero, SkillBattle skillBattle)
    {
        return true;
    }

    /// <summary>
    /// A player's pick: a skill already picked is withdrawn, another goes in while the queue has room.
    /// </summary>
    public virtual void AddSkillWillBeStack(int heroIndex, int skillIndex, bool canChangeIndex = true)
    {
        var hero = AllHeroes.FirstOrDefault(x => x.Index == heroIndex);
        if (hero != null && hero.CanUse)
        {
            if (HasExistedSkill(heroIndex, skillIndex) || _team1StackSkill.Count < QueueSkill)
            {
                CreateSkillPick(heroIndex, skillIndex);
            }
        }
    }

    protected void CreateSkillPick(int heroIndex, int skillIndex)
    {
        AddSkillToStack(heroIndex, skillIndex);
        if (!IsReconnecting)
        {
            Execute(new ChangeStackSkillCommand { Argument = true });
        }
    }

    public virtual void AddSkillToStack(int heroIndex, int skillIndex)
    {
        var hero = AllHeroes.FirstOrDefault(x => x.Index == heroIndex);
        if (hero == null || !hero.CanUse)
        {
            return;
        }
        var stack = GetStackSkillByTeam(hero.IsTeam1);
        var skill = hero.SkillsActive.FirstOrDefault(x => x.Index == skillIndex);
        if (skill == null)
        {
            return;
        }
        if (stack.Remove(skill))
        {
            return;
        }
        stack.Add(skill);
    }

    public void CastUltimateDone(SkillBattle skillBattle, bool isTeam1)
    {
        GetStackSkillByTeam(isTeam1).Remove(skillBattle);
        if (!IsReconnecting)
        {
            Execute(new ChangeStackSkillCommand { Argument = true });
        }
    }

    /// <summary>
    /// The skill icons are built again from the heroes now in team 1 (a summon took a hero's place).
    /// </summary>
    public virtual void ClearSkillOnUI()
    {
        ListSkillBattleIconManager.Clear();
        Execute(new CreateListSkillBattleIconManagerCommand());
    }

    public virtual void LoadSkillBattleIconData(SkillBattleIconManagerViewModel viewModel, List<SkillBattle> skills, bool isUse)
    {
        foreach (var skill in skills)
        {
            viewModel.Execute(new CreateSkillBattleIconCommand() { Skill = skill, IsUse = isUse });
        }
    }

    public override void CreateListSkillBattleIconManager(CreateListSkillBattleIconManagerCommand command)
    {
        if (IsFastBattle)
        {
            return;
        }
        foreach (var hero in Heroes)
        {
            var manager = MVVM.CreateViewModel<SkillBattleIconManagerViewModel>();
            manager.Index = hero.SlotIndex;
            manager.Owner = hero;
            ListSkillBattleIconManager.Add(manager);
            LoadSkillBattleIconData(manager, hero.SkillsActive, true);
        }
    }

    #endregion

    #region Sounds, animations and camera work

    /// <summary>
    /// A sound effect of the battle by its resource id; a fast battle plays none.
    /// </summary>
    public void PlaySoundEffectWithSoundId(long soundId, bool isLoop)
    {
        if (IsFastBattle || soundId <= 0)
        {
            return;
        }
        AudioManager.Instance.PlaySound(soundId, isLoop);
    }

    /// <summary>
    /// A sound effect of the battle by its key in the sound settings; a fast battle plays none.
    /// </summary>
    public void PlaySoundEffectWithSoundKey(string key)
    {
        if (IsFastBattle)
        {
            return;
        }
        AudioManager.Instance.PlaySoundEffectByKey(key);
    }

    public SkillBattleIconManagerViewModel GetSkillManagerByLeader(LeaderBattleViewModel leader)
    {
        return ListSkillBattleIconManager.FirstOrDefault(x => x.Owner == leader);
    }

    /// <summary>
    /// The attack a skill plays, matched by name (Atk1 to Atk1, Skill3 to Skill3).
    /// </summary>
    public static AttackType GetAttackTypeBySkillType(SkillType skillType)
    {
        return (AttackType)Enum.Parse(typeof(AttackType), skillType.ToString(), true);
    }

    public static AnimationType GetAnimationTypeByAttackType(AttackType attackType)
    {
        return (AnimationType)Enum.Parse(typeof(AnimationType), attackType.ToString(), true);
    }

    public static HeroBattleAnimation GetHeroBattleAnimationByAnimationType(List<HeroBattleAnimation> animations, AnimationType animationType)
    {
        return animations == null ? null : animations.FirstOrDefault(x => x.MasterAnimation.Type == animationType);
    }

    /// <summary>
    /// The animation of that type started from its beginning, the events due at its start fired.
    /// </summary>
    public static HeroBattleAnimation GetHeroBattleAnimationByAnimationTypeAndCheckCallback(List<HeroBattleAnimation> animations, AnimationType animationType)
    {
        var animation = GetHeroBattleAnimationByAnimationType(animations, animationType);
        if (animation != null)
        {
            animation.Reset();
            animation.Start();
            animation.CheckCallback();
        }
        return animation;
    }

    /// <summary>
    /// The camera work of the hero's animation for that attack (0 for none).
    /// </summary>
    public static long GetCameraWorkClipByAttackType(MasterAnimator masterAnimator, AttackType attackType)
    {
        if (masterAnimator == null || masterAnimator.MasterAnimations == null)
        {
            return 0;
        }
        var animationType = GetAnimationTypeByAttackType(attackType);
        var animation = masterAnimator.MasterAnimations.FirstOrDefault(x => x != null && x.Type == animationType);
        return animation == null ? 0 : animation.CameraData;
    }

    #endregion

    #region Heroes

    public List<HeroBattleViewModel> GetAllHeroesAreLiveByTeam(bool isTeam1)
    {
        return AllHeroes.Where(x => x.IsTeam1 == isTeam1 && !x.IsDead && x.CanUse).ToList();
    }

    public virtual int GetTeamIndexByHero(HeroBattleViewModel hero)
    {
        return 0;
    }

    public virtual void AddHeroCanAttack(HeroBattleViewModel hero)
    {
        HeroesCanAttack.Add(hero);
    }

    public virtual void RemoveHeroDead(HeroBattleViewModel heroBattle)
    {
        heroBattle.RemoveHeroDead(HeroesCanAttack, HeroesCanAttackWhenDeath);
        if (!heroBattle.IsTeam1)
        {
            if (heroBattle.IsBoss)
            {
                ListBossDeath.Add(heroBattle);
            }
            else
            {
                ListMosterDeath.Add(heroBattle);
            }
        }
        var stack = GetStackSkillByTeam(heroBattle.IsTeam1);
        for (int i = 0; i < stack.Count; i++)
        {
            if (stack[i].Caster == heroBattle)
            {
                stack[i].ResetSkill();
                stack.RemoveAt(i--);
            }
        }
        CheckDeadForTeam(heroBattle);
    }

    public virtual void RebornHero(HeroBattleViewModel hero)
    {
        if (HeroesCanAttackWhenDeath.Remove(hero))
        {
            HeroesCanAttack.Add(hero);
        }
    }

    public virtual void RebuildForTeam(HeroBattleViewModel hero)
    {
    }

    public virtual void CheckDeadForTeam(HeroBattleViewModel heroBattle)
    {
    }

    public virtual void CheckAttackCounterForHero(HeroBattleViewModel hero, HeroBattleViewModel caster)
    {
        hero.CheckAttackCounter(caster);
    }

    public virtual void CheckDoubleAttackForHero(HeroBattleViewModel hero)
    {
        hero.CheckDoubleAttack();
    }

    public virtual void ActionTakeDamagedForHero(HeroBattleViewModel hero, int damage, int currentHp)
    {
        hero.SetHP(currentHp - damage);
    }

    public virtual bool IsLastHitOfTurn(LeaderBattleViewModel caster, bool isLastHit)
    {
        return isLastHit;
    }

    public virtual void LastHit(LeaderBattleViewModel caster, HeroBattleViewModel target, bool isTargetDead)
    {
        if (isTargetDead)
        {
            ListHeroesDeathInTurn.Add(target);
        }
    }

    public virtual float CritBonus()
    {
        return 1f;
    }

    public virtual List<int> GetSlotEmptyInTeam(LeaderBattleViewModel caster)
    {
        var used = AllHeroes.Where(x => x.IsTeam1 == caster.IsTeam1 && !x.IsRemoved).Select(x => x.SlotIndex).ToList();
        var slots = new List<int>();
        for (int i = 1; i <= GameDefine.MAX_HERO_IN_DECK; i++)
        {
            if (!used.Contains(i))
            {
                slots.Add(i);
            }
        }
        return slots;
    }

    public virtual HeroBattleViewModel GetSlotHeroEmptyBySlotIndex(LeaderBattleViewModel caster, int slotIndex)
    {
        return AllHeroes.FirstOrDefault(x => x.IsTeam1 == caster.IsTeam1 && x.SlotIndex == slotIndex);
    }

    public virtual bool FindTargets(LeaderBattleViewModel caster, SkillBattle skillBattle)
    {
        return caster.FindTargets(skillBattle);
    }

    protected void CheckHeroesCanInvisible()
    {
        foreach (var hero in AllHeroes)
        {
            hero.CheckInvisible();
        }
    }

    protected void CheckAddHeroesIntoCache()
    {
        foreach (var hero in HeroesWillBeCache)
        {
            if (!AllHeroes.Contains(hero))
            {
                AllHeroes.Add(hero);
            }
        }
        HeroesWillBeCache.Clear();
    }

    protected void CheckCreateHeroSupport(bool isTeam1)
    {
        foreach (var hero in AllHeroes.Where(x => x.IsTeam1 == isTeam1).ToList())
        {
            hero.CheckCreateHeroSupport((heroBase, team) =>
            {
                var support = MVVM.CreateViewModel<HeroBattleSupportViewModel>();
                support.Scale = 1;
                AllHeroes.Add(support);
                support.IsTeam1 = team;
                support.Hero = heroBase;
                support.Index = IndexAutoIncrease++;
                return support;
            });
        }
    }

    protected void ClearBuffOfTeam1()
    {
        foreach (var hero in Heroes)
        {
            hero.RemoveAllBuff(true);
        }
    }

    public virtual void CalculateTotalHPOfTeam(HeroBattleViewModel hero)
    {
        CalculateTotalHPOfTeam(hero.IsTeam1);
    }

    public virtual void CalculateTotalHPOfTeam(bool isTeam1)
    {
    }

    public virtual bool IsShowHPOfEnemy()
    {
        return true;
    }

    public virtual bool IsShowHPOfAlly()
    {
        return true;
    }

    public virtual void CreateZs()
    {
    }

    public virtual void CheckUpdateZForBuffsOnView(HeroBattleViewModel hero)
    {
    }

    public virtual float GetZForBuffOnView(HeroBattleViewModel hero)
    {
        return hero.PositionModel.y;
    }

    #endregion

    #region Random

    public System.Random GetRandom()
    {
        return _random;
    }

    /// <summary>
    /// A roll from 1 to 100 of the battle's seeded generator.
    /// </summary>
    public int GetRate()
    {
        return _random.Next(1, 101);
    }

    public int GetRange(int min, int max)
    {
        return _random.Next(min, max);
    }

    public HeroBattleViewModel GetRandomTarget(List<HeroBattleViewModel> targets)
    {
        return targets[GetRange(0, targets.Count)];
    }

    #endregion

    #region Conversations

    public virtual bool HasShowConversationOpening(Action callback) { return false; }

    public virtual bool HasShowConversationStart(Action callback) { return false; }

    public virtual bool HasShowConversationAppear(Action callback) { return false; }

    public virtual bool HasShowConversationEnemyAppear(Action callback) { return false; }

    public virtual bool HasShowConversationClear(Action callback) { return false; }

    public virtual bool HasShowConversationAfterClear(Action callback) { return false; }

    public virtual bool HasShowConversationCheer(Action callback) { return false; }

    public virtual bool HasShowConversationEnding(Action callback) { return false; }

    protected virtual void CheckOpenWaitingScene(Action callback)
    {
        callback();
    }

    #endregion

    #region End

    /// <summary>
    /// Every hero stops and the mode's result is built and saved.
    /// </summary>
    public void PrepareSaveData()
    {
        IsRunning = false;
        _isStarting = false;
        foreach (var hero in AllHeroes)
        {
            if (hero.CanUse && !hero.IsDead)
            {
                hero.ActionIdle();
            }
        }
        SaveData();
    }

    protected virtual void SaveData()
    {
        Execute(new FinishBattleCommand());
    }

    public BattleResult ConvertFromBattleStateToBattleResult(BattleState state)
    {
        switch (state)
        {
            case BattleState.BattleIsWin:
                return BattleResult.Win;
            case BattleState.BattleIsLose:
                return BattleResult.Lose;
            default:
                return BattleResult.Draw;
        }
    }

    public override void FinishBattle(FinishBattleCommand command)
    {
        base.FinishBattle(command);
        IsFinishBattle = true;
        EndBattle();
    }

    /// <summary>
    /// The end animation plays, then the mode's result popup opens: the win or the lose view model,
    /// shown by the view its result names; once it closes, the result goes on (reward, or the
    /// screen the user chose).
    /// </summary>
    public virtual void EndBattle()
    {
        Execute(new AnimationForEndBattleCommand());
        var result = battleResultData;
        if (result == null || string.IsNullOrEmpty(result.ViewName))
        {
            return;
        }
        // The timer runs on real time: a battle given up from the pause menu ends with its game
        // time stopped.
        Observable.Timer(TimeSpan.FromSeconds(GameDefine.TIME_OF_ANIMATION_END), Scheduler.MainThreadIgnoreTimeScale).Subscribe(_ =>
        {
            uFrameKernel.Instance.Publish(new OpenPopupCommand
            {
                ContentType = BattleState == BattleState.BattleIsWin ? typeof(BattleWinViewModel) : typeof(BattleLoseViewModel),
                ContentViewName = result.ViewName,
                AllowBack = false,
                OnCreatedViewModel = vm => ((BattleEndStatusViewModel)vm).BattleResultData = result,
                // Closed (its box opened, or one of its buttons), it goes on to the reward or to
                // where the user chose.
                BeforeClose = vm => ((BattleEndStatusViewModel)vm).ExecuteCheckGoContinueOrOpenReward()
            });
        });
    }

    public virtual void BackToMainScene()
    {
        uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
        uFrameKernel.Instance.Publish(new UnloadBattleLayerCommand());
    }

    /// <summary>
    /// Leaving a battle from the pause menu gives it up: it ends as a loss.
    /// </summary>
    public virtual void BackBattle()
    {
        BattleState = BattleState.BattleIsLose;
        PrepareSaveData();
    }

    public void PauseBattle(bool isPause = true)
    {
        IsRunning = !isPause;
        BattleManager.Instance.TimeScale = isPause ? 0f : 1f;
    }

    public void ResumeBattle()
    {
        PauseBattle(false);
    }

    #endregion

    #region Battle helpers

    /// <summary>
    /// The caster's last step of a skill, as the realtime battle does it for its casters: double
    /// attack check, bonus reset, strike-once summons removed; the callback runs once all pending
    /// actions are done.
    /// </summary>
    public virtual void StartLastActionOfSkill(LeaderBattleViewModel caster, Action callback)
    {
        CallBackNextAction.SetActionCallBack(callback, true);
        CallBackNextAction.Increase();
        caster.CheckDoubleAttack();
        caster.ValueBonus.Reset();
        caster.CheckRemoveHeroesSummonAttack1Time();
        CallBackNextAction.Decrease();
    }

    /// <summary>
    /// The point of a hero where an effect or projectile lands: its feet, its hit point or its top,
    /// from its animator data, mirrored by its direction and scaled with it.
    /// </summary>
    public static Vector3 GetPointByEffectPivotAndHero(EffectPivotType pivotType, HeroBattleViewModel hero)
    {
        var offset = Vector3.zero;
        if (pivotType == EffectPivotType.Hit)
        {
            offset = hero.MasterAnimatorData.HitPosition;
        }
        else if (pivotType == EffectPivotType.Top)
        {
            offset = hero.MasterAnimatorData.TopPosition;
        }
        offset.x *= hero.Direction;
        return hero.PositionModel + offset * hero.Scale;
    }

    /// <summary>
    /// Plays an effect by id on the target, as an impact effect at the given pivot.
    /// </summary>
    public static void CreateEffectBattleId(LeaderBattleViewModel caster, HeroBattleViewModel target, long effectId, EffectPivotType pivotType)
    {
        target.Execute(new CreateEffectBattleCommand
        {
            Caster = caster,
            Target = target,
            EffectId = effectId,
            EffectType = EffectBattleEnum.ImpactEffectBattleEnum,
            PivotType = pivotType
        });
    }

    /// <summary>
    /// The caster's passives that come before its turn ends; the callback runs once the pending
    /// actions are done, as the realtime battle does it for its casters.
    /// </summary>
    public virtual void StartSkillPassiveBeforeEndTurnOfHero(LeaderBattleViewModel caster, Action callback)
    {
        CallBackNextAction.SetActionCallBack(callback, true);
        CallBackNextAction.Increase();
        CallBackNextAction.Decrease();
    }

    /// <summary>
    /// Whether an enemy of the wave at that index is a boss, as its master wave says.
    /// </summary>
    protected bool HasBossInWave(int waveIndex)
    {
        var wave = waveIndex < WavesTeam2.Count ? WavesTeam2[waveIndex] as WaveBattleEnemy : null;
        return wave != null && wave.MasterWave != null && wave.MasterWave.Enemies.Any(x => x.IsBoss);
    }

    #endregion

    #region View calls
    /// <summary>
    /// A user switched auto on or off. In a battle of one player that user is team 1.
    /// </summary>
    public virtual void CreateUserState(long userId, bool isAuto)
    {
        IsAutoCastForTeam1 = isAuto;
    }

    /// <summary>
    /// Where the camera stands for the wave now fought: the mode's default position.
    /// </summary>
    public Vector3 GetCameraPointInWave()
    {
        return GetPositionCameraDefault();
    }

    /// <summary>
    /// The battle's background music (LoadBGMusic chose it).
    /// </summary>
    public void PlayMusic()
    {
        AudioManager.Instance.PlayMusic(BackgroundMusicId);
    }

    /// <summary>
    /// Once team 1's turn has taken the last skill of its stack, the pick marks are off until the
    /// next pick turns them on.
    /// </summary>
    protected void CheckResetShowPickSkill(bool isTurnTeam1, List<SkillBattle> stack)
    {
        if (isTurnTeam1 && stack.Count == 0)
        {
            CanShowPickSkill = false;
        }
    }
    #endregion
    #region Damage popups and camera
    /// <summary>
    /// Shows the damage a hero takes over it; nothing is shown in a fast battle.
    /// </summary>
    public void ShowDamage(HeroBattleViewModel hero, int value, bool isCrit, bool isLethal, bool isBlock, bool isMiss, bool ignoreDef)
    {
        if (IsFastBattle)
        {
            return;
        }
        DamagePopupSingleton.Instance.ShowDamage(hero, value, isCrit, isLethal, isBlock, isMiss, ignoreDef);
    }

    /// <summary>
    /// Before a skill's hits: the damage popups stack from the heroes again.
    /// </summary>
    public void ResetPositionToShowDamage()
    {
        DamagePopupSingleton.Instance.ResetPositionToShowDamage();
    }

    /// <summary>
    /// Before a skill's camera work: the camera stands at once where it stands in the wave.
    /// </summary>
    public void ResetCamera()
    {
        if (IsFastBattle || BattleManager.Instance.battle == null || BattleManager.Instance.battle.Camera == null)
        {
            return;
        }
        BattleManager.Instance.battle.Camera.ChangeCameraPosition(GetCameraPointInWave(), false);
    }
    #endregion
}
