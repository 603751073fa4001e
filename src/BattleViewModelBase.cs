/*
 * Holds a battle screen's state in property wrappers and collections, and exposes each battle
 * action as a command passed through its own signal. InitViewModel creates every wrapper,
 * collection and signal, and points each signal's MainCallback at the virtual handler with the
 * matching name, so it must run before any accessor or Execute overload is used. A caller hands a
 * command object to the matching Execute overload, which passes it to that command's signal
 * through Invoke. Every handler here has an empty body, so any battle behavior has to come from a
 * subclass that overrides the handlers.
 */
using Core.MVVM;
using UnityEngine;

/// <summary>
/// Derives from ViewModel and overrides InitViewModel, which runs the base version first. Every
/// field declared in this class stays unassigned until that override has run, and every accessor
/// and Execute overload reads one of those fields.
/// </summary>
public class BattleViewModelBase : ViewModel
{
    //=============
    // Properties
    //=============
    public PropertyChange<string> NameProperty;
    /// <summary>
    /// These public wrapper fields are replaced with new instances each time InitViewModel runs.
    /// Code that kept a wrapper from an earlier call still holds the old instance, while the
    /// accessors below read the new one.
    /// </summary>
    public PropertyChange<int> CurrentWaveProperty;
    public PropertyChange<int> SeedProperty;
    public PropertyChange<BattleType> BattleTypeProperty;
    public PropertyChange<BattleState> BattleStateProperty;
    public PropertyChange<int> CurrentTurnProperty;
    public PropertyChange<string> ContentLoadingProperty;
    public PropertyChange<bool> IsOpenningConversationProperty;
    public PropertyChange<bool> IsFinishBattleProperty;
    /// <summary>
    /// Heroes and HeroesEnemy share the element type HeroBattleViewModel, so the compiler cannot
    /// catch a hero added to the wrong side; the two sides differ only by which of these
    /// collections holds a hero.
    /// </summary>
    public ModelCollection<HeroBattleViewModel> Heroes;
    public ModelCollection<HeroBattleViewModel> HeroesEnemy;
    /// <summary>
    /// Created empty in InitViewModel together with the other collections; no handler in this class
    /// adds to it or clears it.
    /// </summary>
    public ModelCollection<SkillBattleIconManagerViewModel> ListSkillBattleIconManager;
    public ModelCollection<ProjectileBattleViewModel> Projectiles;

    //==============
    // Accessor
    //==============
    public string Name { get { return NameProperty.Value; } set { NameProperty.Value = value; } }
    /// <summary>
    /// Each accessor reads and writes the wrapper's Value with no range check or clamping, so a
    /// zero, negative or wrapped-around wave number is stored exactly as given, and the wrapper
    /// field must already be assigned.
    /// </summary>
    public int CurrentWave { get { return CurrentWaveProperty.Value; } set { CurrentWaveProperty.Value = value; } }
    public int Seed { get { return SeedProperty.Value; } set { SeedProperty.Value = value; } }
    public BattleType BattleType { get { return BattleTypeProperty.Value; } set { BattleTypeProperty.Value = value; } }
    public BattleState BattleState { get { return BattleStateProperty.Value; } set { BattleStateProperty.Value = value; } }
    /// <summary>
    /// CurrentTurn, like CurrentWave, is never advanced by any code in this class; only a caller or
    /// an override changes it through this setter.
    /// </summary>
    public int CurrentTurn { get { return CurrentTurnProperty.Value; } set { CurrentTurnProperty.Value = value; } }
    /// <summary>
    /// Passes strings through unchanged, null and empty ones included; no loading handler in this
    /// class writes it.
    /// </summary>
    public string ContentLoading { get { return ContentLoadingProperty.Value; } set { ContentLoadingProperty.Value = value; } }
    public bool IsOpenningConversation { get { return IsOpenningConversationProperty.Value; } set { IsOpenningConversationProperty.Value = value; } }
    /// <summary>
    /// No handler in this class sets this flag, including FinishBattle, so it keeps its last value
    /// until a caller or an override changes it.
    /// </summary>
    public bool IsFinishBattle { get { return IsFinishBattleProperty.Value; } set { IsFinishBattleProperty.Value = value; } }

    //=======
    // Init
    //=======
    public override void InitViewModel()
    {
        // The base initialisation runs before any member here is created, so base code that
        // reached these members during this call would find them unassigned.
        base.InitViewModel();
        // Each signal is built with this view model as its constructor argument, and then its
        // MainCallback is given the handler of the same base name. Because the handler is virtual,
        // the delegate binds to the most-derived override, not to the empty body declared in this
        // class.
        FadeInLayerParalaxCommand = new Signal<FadeInLayerParalaxCommand>(this);
        FadeInLayerParalaxCommand.MainCallback = FadeInLayerParalax;

        AnimationForStartBattleCommand = new Signal<AnimationForStartBattleCommand>(this);
        AnimationForStartBattleCommand.MainCallback = AnimationForStartBattle;

        ChangeStackSkillCommand = new Signal<ChangeStackSkillCommand>(this);
        ChangeStackSkillCommand.MainCallback = ChangeStackSkill;

        PrepareNewTeam1BattleCommand = new Signal<PrepareNewTeam1BattleCommand>(this);
        PrepareNewTeam1BattleCommand.MainCallback = PrepareNewTeam1Battle;

        AnimationForNextWaveCommand = new Signal<AnimationForNextWaveCommand>(this);
        AnimationForNextWaveCommand.MainCallback = AnimationForNextWave;

        CreateHeroLeaderCommand = new Signal<CreateHeroLeaderCommand>(this);
        CreateHeroLeaderCommand.MainCallback = CreateHeroLeader;

        AnimationForBossWarningCommand = new Signal<AnimationForBossWarningCommand>(this);
        AnimationForBossWarningCommand.MainCallback = AnimationForBossWarning;

        AnimationForKOCommand = new Signal<AnimationForKOCommand>(this);
        AnimationForKOCommand.MainCallback = AnimationForKO;

        AnimationForSummonFriendCommand = new Signal<AnimationForSummonFriendCommand>(this);
        AnimationForSummonFriendCommand.MainCallback = AnimationForSummonFriend;

        CreateSummonFriendCommand = new Signal<CreateSummonFriendCommand>(this);
        CreateSummonFriendCommand.MainCallback = CreateSummonFriend;

        FadeOutLayerParalaxCommand = new Signal<FadeOutLayerParalaxCommand>(this);
        FadeOutLayerParalaxCommand.MainCallback = FadeOutLayerParalax;

        VerifyResourceDoneCommand = new Signal<VerifyResourceDoneCommand>(this);
        VerifyResourceDoneCommand.MainCallback = VerifyResourceDone;

        MoveNextWaveCommand = new Signal<MoveNextWaveCommand>(this);
        MoveNextWaveCommand.MainCallback = MoveNextWave;

        BossCutInCommand = new Signal<BossCutInCommand>(this);
        BossCutInCommand.MainCallback = BossCutIn;

        AnimationForEndBattleCommand = new Signal<AnimationForEndBattleCommand>(this);
        AnimationForEndBattleCommand.MainCallback = AnimationForEndBattle;

        FadeInCameraBattleCommand = new Signal<FadeInCameraBattleCommand>(this);
        FadeInCameraBattleCommand.MainCallback = FadeInCameraBattle;

        ShowOrHideAnimBackgroundCommand = new Signal<ShowOrHideAnimBackgroundCommand>(this);
        ShowOrHideAnimBackgroundCommand.MainCallback = ShowOrHideAnimBackground;

        AnimationForBossLevelUpCommand = new Signal<AnimationForBossLevelUpCommand>(this);
        AnimationForBossLevelUpCommand.MainCallback = AnimationForBossLevelUp;

        CreateLoadingViewCommand = new Signal<CreateLoadingViewCommand>(this);
        CreateLoadingViewCommand.MainCallback = CreateLoadingView;

        SetEnableForOverlayCommand = new Signal<SetEnableForOverlayCommand>(this);
        SetEnableForOverlayCommand.MainCallback = SetEnableForOverlay;

        CreateHeaderViewCommand = new Signal<CreateHeaderViewCommand>(this);
        CreateHeaderViewCommand.MainCallback = CreateHeaderView;

        ChangeStackHeroesCommand = new Signal<ChangeStackHeroesCommand>(this);
        ChangeStackHeroesCommand.MainCallback = ChangeStackHeroes;

        CreateHeaderCommand = new Signal<CreateHeaderCommand>(this);
        CreateHeaderCommand.MainCallback = CreateHeader;

        SetEnableForListSkillBattleIconManagerCommand = new Signal<SetEnableForListSkillBattleIconManagerCommand>(this);
        SetEnableForListSkillBattleIconManagerCommand.MainCallback = SetEnableForListSkillBattleIconManager;

        // A new command takes three members (handler, Execute overload, Signal field) plus a pair
        // of lines in this method. Without those lines the field keeps its default value when
        // Execute reads it.
        FightCommand = new Signal<FightCommand>(this);
        FightCommand.MainCallback = Fight;

        PrepareBattleCommand = new Signal<PrepareBattleCommand>(this);
        PrepareBattleCommand.MainCallback = PrepareBattle;

        CreateProjectileCommand = new Signal<CreateProjectileCommand>(this);
        CreateProjectileCommand.MainCallback = CreateProjectile;

        FinishBattleCommand = new Signal<FinishBattleCommand>(this);
        FinishBattleCommand.MainCallback = FinishBattle;

        CreateListSkillBattleIconManagerCommand = new Signal<CreateListSkillBattleIconManagerCommand>(this);
        CreateListSkillBattleIconManagerCommand.MainCallback = CreateListSkillBattleIconManager;

        CreateMainEffectBattleCommand = new Signal<CreateMainEffectBattleCommand>(this);
        CreateMainEffectBattleCommand.MainCallback = CreateMainEffectBattle;

        CreateBackgroundEffectBattleCommand = new Signal<CreateBackgroundEffectBattleCommand>(this);
        CreateBackgroundEffectBattleCommand.MainCallback = CreateBackgroundEffectBattle;

        CreateBattleCommand = new Signal<CreateBattleCommand>(this);
        CreateBattleCommand.MainCallback = CreateBattle;

        OpenMenuCommand = new Signal<OpenMenuCommand>(this);
        OpenMenuCommand.MainCallback = OpenMenu;

        QuitCommand = new Signal<QuitCommand>(this);
        QuitCommand.MainCallback = Quit;

        CallParallaxCommand = new Signal<CallParallaxCommand>(this);
        CallParallaxCommand.MainCallback = CallParallax;

        LoadBattleDoneCommand = new Signal<LoadBattleDoneCommand>(this);
        LoadBattleDoneCommand.MainCallback = LoadBattleDone;

        CreateSpecialImpactEffectBattleCommand = new Signal<CreateSpecialImpactEffectBattleCommand>(this);
        CreateSpecialImpactEffectBattleCommand.MainCallback = CreateSpecialImpactEffectBattle;

        CreateCutInEffectBattleCommand = new Signal<CreateCutInEffectBattleCommand>(this);
        CreateCutInEffectBattleCommand.MainCallback = CreateCutInEffectBattle;

        PauseWhenQuitBattleCommand = new Signal<PauseWhenQuitBattleCommand>(this);
        PauseWhenQuitBattleCommand.MainCallback = PauseWhenQuitBattle;

        CloseLoadingBattleCommand = new Signal<CloseLoadingBattleCommand>(this);
        CloseLoadingBattleCommand.MainCallback = CloseLoadingBattle;

        UpdateToogleAutoCommand = new Signal<UpdateToogleAutoCommand>(this);
        UpdateToogleAutoCommand.MainCallback = UpdateToogleAuto;

        UpdateHeroHelperIconCommand = new Signal<UpdateHeroHelperIconCommand>(this);
        UpdateHeroHelperIconCommand.MainCallback = UpdateHeroHelperIcon;


        // Property wrappers are created only after all signals exist, and collections last.
        NameProperty = new PropertyChange<string>();
        CurrentWaveProperty = new PropertyChange<int>();
        SeedProperty = new PropertyChange<int>();
        BattleTypeProperty = new PropertyChange<BattleType>();
        BattleStateProperty = new PropertyChange<BattleState>();
        CurrentTurnProperty = new PropertyChange<int>();
        ContentLoadingProperty = new PropertyChange<string>();
        IsOpenningConversationProperty = new PropertyChange<bool>();
        IsFinishBattleProperty = new PropertyChange<bool>();


        // Every call puts in new empty collections, dropping heroes, enemies, icon managers and
        // projectiles added earlier; anything holding the old collection instances no longer sees
        // changes made through these fields.
        Heroes = new ModelCollection<HeroBattleViewModel>();
        HeroesEnemy = new ModelCollection<HeroBattleViewModel>();
        ListSkillBattleIconManager = new ModelCollection<SkillBattleIconManagerViewModel>();
        Projectiles = new ModelCollection<ProjectileBattleViewModel>();

    }

    //=============
    // Custom Command,
    //=============
    public virtual void FadeInLayerParalax(FadeInLayerParalaxCommand command)
    {

    }
    /// <summary>
    /// Execute is overloaded by command type, so the compiler picks the overload from the
    /// argument's static type, not from its run-time type.
    /// </summary>
    public virtual void Execute(FadeInLayerParalaxCommand command)
    {
        // Inside this class the name FadeInLayerParalaxCommand means the command type where a type
        // is expected and the Signal field in an expression, so Invoke is called on the field
        // here; the same holds for every pair below.
        FadeInLayerParalaxCommand.Invoke(command);
    }
    /// <summary>
    /// Public and writable, so outside code can replace the signal after InitViewModel. Execute
    /// uses whatever instance the field holds at the moment of the call.
    /// </summary>
    public Signal<FadeInLayerParalaxCommand> FadeInLayerParalaxCommand;

    /// <summary>
    /// Empty here; a subclass overrides it to react to the command. Calling the handler directly
    /// skips the signal.
    /// </summary>
    public virtual void AnimationForStartBattle(AnimationForStartBattleCommand command)
    {

    }
    /// <summary>
    /// Execute is virtual too, so a subclass can act before the command reaches the signal, or keep
    /// it from reaching the signal.
    /// </summary>
    public virtual void Execute(AnimationForStartBattleCommand command)
    {
        AnimationForStartBattleCommand.Invoke(command);
    }
    public Signal<AnimationForStartBattleCommand> AnimationForStartBattleCommand;

    public virtual void ChangeStackSkill(ChangeStackSkillCommand command)
    {

    }
    public virtual void Execute(ChangeStackSkillCommand command)
    {
        ChangeStackSkillCommand.Invoke(command);
    }
    public Signal<ChangeStackSkillCommand> ChangeStackSkillCommand;

    public virtual void PrepareNewTeam1Battle(PrepareNewTeam1BattleCommand command)
    {

    }
    public virtual void Execute(PrepareNewTeam1BattleCommand command)
    {
        PrepareNewTeam1BattleCommand.Invoke(command);
    }
    public Signal<PrepareNewTeam1BattleCommand> PrepareNewTeam1BattleCommand;

    public virtual void AnimationForNextWave(AnimationForNextWaveCommand command)
    {

    }
    public virtual void Execute(AnimationForNextWaveCommand command)
    {
        AnimationForNextWaveCommand.Invoke(command);
    }
    public Signal<AnimationForNextWaveCommand> AnimationForNextWaveCommand;

    /// <summary>
    /// Adds nothing to Heroes or HeroesEnemy here; any leader created in response has to be added
    /// by an override.
    /// </summary>
    public virtual void CreateHeroLeader(CreateHeroLeaderCommand command)
    {

    }
    public virtual void Execute(CreateHeroLeaderCommand command)
    {
        CreateHeroLeaderCommand.Invoke(command);
    }
    public Signal<CreateHeroLeaderCommand> CreateHeroLeaderCommand;

    public virtual void AnimationForBossWarning(AnimationForBossWarningCommand command)
    {

    }
    public virtual void Execute(AnimationForBossWarningCommand command)
    {
        AnimationForBossWarningCommand.Invoke(command);
    }
    public Signal<AnimationForBossWarningCommand> AnimationForBossWarningCommand;

    public virtual void AnimationForKO(AnimationForKOCommand command)
    {

    }
    public virtual void Execute(AnimationForKOCommand command)
    {
        AnimationForKOCommand.Invoke(command);
    }
    public Signal<AnimationForKOCommand> AnimationForKOCommand;

    public virtual void AnimationForSummonFriend(AnimationForSummonFriendCommand command)
    {

    }
    public virtual void Execute(AnimationForSummonFriendCommand command)
    {
        AnimationForSummonFriendCommand.Invoke(command);
    }
    public Signal<AnimationForSummonFriendCommand> AnimationForSummonFriendCommand;

    /// <summary>
    /// Like CreateHeroLeader, it does not touch Heroes in this class.
    /// </summary>
    public virtual void CreateSummonFriend(CreateSummonFriendCommand command)
    {

    }
    public virtual void Execute(CreateSummonFriendCommand command)
    {
        CreateSummonFriendCommand.Invoke(command);
    }
    public Signal<CreateSummonFriendCommand> CreateSummonFriendCommand;

    public virtual void FadeOutLayerParalax(FadeOutLayerParalaxCommand command)
    {

    }
    public virtual void Execute(FadeOutLayerParalaxCommand command)
    {
        FadeOutLayerParalaxCommand.Invoke(command);
    }
    public Signal<FadeOutLayerParalaxCommand> FadeOutLayerParalaxCommand;

    /// <summary>
    /// The command is passed in unread, so whatever it carries is ignored unless an override reads
    /// it.
    /// </summary>
    public virtual void VerifyResourceDone(VerifyResourceDoneCommand command)
    {

    }
    public virtual void Execute(VerifyResourceDoneCommand command)
    {
        VerifyResourceDoneCommand.Invoke(command);
    }
    public Signal<VerifyResourceDoneCommand> VerifyResourceDoneCommand;

    /// <summary>
    /// Nothing in this class changes CurrentWave, so moving to the next wave leaves the counter as
    /// it was unless an override or the caller updates it.
    /// </summary>
    public virtual void MoveNextWave(MoveNextWaveCommand command)
    {

    }
    public virtual void Execute(MoveNextWaveCommand command)
    {
        MoveNextWaveCommand.Invoke(command);
    }
    public Signal<MoveNextWaveCommand> MoveNextWaveCommand;

    public virtual void BossCutIn(BossCutInCommand command)
    {

    }
    public virtual void Execute(BossCutInCommand command)
    {
        BossCutInCommand.Invoke(command);
    }
    public Signal<BossCutInCommand> BossCutInCommand;

    public virtual void AnimationForEndBattle(AnimationForEndBattleCommand command)
    {

    }
    public virtual void Execute(AnimationForEndBattleCommand command)
    {
        AnimationForEndBattleCommand.Invoke(command);
    }
    public Signal<AnimationForEndBattleCommand> AnimationForEndBattleCommand;

    public virtual void FadeInCameraBattle(FadeInCameraBattleCommand command)
    {

    }
    public virtual void Execute(FadeInCameraBattleCommand command)
    {
        FadeInCameraBattleCommand.Invoke(command);
    }
    public Signal<FadeInCameraBattleCommand> FadeInCameraBattleCommand;

    public virtual void ShowOrHideAnimBackground(ShowOrHideAnimBackgroundCommand command)
    {

    }
    public virtual void Execute(ShowOrHideAnimBackgroundCommand command)
    {
        ShowOrHideAnimBackgroundCommand.Invoke(command);
    }
    public Signal<ShowOrHideAnimBackgroundCommand> ShowOrHideAnimBackgroundCommand;

    public virtual void AnimationForBossLevelUp(AnimationForBossLevelUpCommand command)
    {

    }
    public virtual void Execute(AnimationForBossLevelUpCommand command)
    {
        AnimationForBossLevelUpCommand.Invoke(command);
    }
    public Signal<AnimationForBossLevelUpCommand> AnimationForBossLevelUpCommand;

    /// <summary>
    /// Neither this handler nor LoadBattleDone or CloseLoadingBattle writes ContentLoading in this
    /// class.
    /// </summary>
    public virtual void CreateLoadingView(CreateLoadingViewCommand command)
    {

    }
    public virtual void Execute(CreateLoadingViewCommand command)
    {
        CreateLoadingViewCommand.Invoke(command);
    }
    public Signal<CreateLoadingViewCommand> CreateLoadingViewCommand;

    public virtual void SetEnableForOverlay(SetEnableForOverlayCommand command)
    {

    }
    public virtual void Execute(SetEnableForOverlayCommand command)
    {
        SetEnableForOverlayCommand.Invoke(command);
    }
    public Signal<SetEnableForOverlayCommand> SetEnableForOverlayCommand;

    public virtual void CreateHeaderView(CreateHeaderViewCommand command)
    {

    }
    public virtual void Execute(CreateHeaderViewCommand command)
    {
        CreateHeaderViewCommand.Invoke(command);
    }
    public Signal<CreateHeaderViewCommand> CreateHeaderViewCommand;

    public virtual void ChangeStackHeroes(ChangeStackHeroesCommand command)
    {

    }
    public virtual void Execute(ChangeStackHeroesCommand command)
    {
        ChangeStackHeroesCommand.Invoke(command);
    }
    public Signal<ChangeStackHeroesCommand> ChangeStackHeroesCommand;

    public virtual void CreateHeader(CreateHeaderCommand command)
    {

    }
    public virtual void Execute(CreateHeaderCommand command)
    {
        CreateHeaderCommand.Invoke(command);
    }
    public Signal<CreateHeaderCommand> CreateHeaderCommand;

    public virtual void SetEnableForListSkillBattleIconManager(SetEnableForListSkillBattleIconManagerCommand command)
    {

    }
    public virtual void Execute(SetEnableForListSkillBattleIconManagerCommand command)
    {
        SetEnableForListSkillBattleIconManagerCommand.Invoke(command);
    }
    public Signal<SetEnableForListSkillBattleIconManagerCommand> SetEnableForListSkillBattleIconManagerCommand;

    /// <summary>
    /// Does not advance CurrentTurn or change BattleState here; both stay at their last values
    /// unless an override sets them.
    /// </summary>
    public virtual void Fight(FightCommand command)
    {

    }
    public virtual void Execute(FightCommand command)
    {
        FightCommand.Invoke(command);
    }
    public Signal<FightCommand> FightCommand;

    public virtual void PrepareBattle(PrepareBattleCommand command)
    {

    }
    public virtual void Execute(PrepareBattleCommand command)
    {
        PrepareBattleCommand.Invoke(command);
    }
    public Signal<PrepareBattleCommand> PrepareBattleCommand;

    /// <summary>
    /// Does not add to Projectiles; adding a projectile to that collection is left to an override
    /// or the caller.
    /// </summary>
    public virtual void CreateProjectile(CreateProjectileCommand command)
    {

    }
    public virtual void Execute(CreateProjectileCommand command)
    {
        CreateProjectileCommand.Invoke(command);
    }
    public Signal<CreateProjectileCommand> CreateProjectileCommand;

    /// <summary>
    /// Empty here, so IsFinishBattle and BattleState stay unchanged after this command unless an
    /// override sets them.
    /// </summary>
    public virtual void FinishBattle(FinishBattleCommand command)
    {

    }
    public virtual void Execute(FinishBattleCommand command)
    {
        FinishBattleCommand.Invoke(command);
    }
    public Signal<FinishBattleCommand> FinishBattleCommand;

    public virtual void CreateListSkillBattleIconManager(CreateListSkillBattleIconManagerCommand command)
    {

    }
    public virtual void Execute(CreateListSkillBattleIconManagerCommand command)
    {
        CreateListSkillBattleIconManagerCommand.Invoke(command);
    }
    public Signal<CreateListSkillBattleIconManagerCommand> CreateListSkillBattleIconManagerCommand;

    public virtual void CreateMainEffectBattle(CreateMainEffectBattleCommand command)
    {

    }
    public virtual void Execute(CreateMainEffectBattleCommand command)
    {
        CreateMainEffectBattleCommand.Invoke(command);
    }
    public Signal<CreateMainEffectBattleCommand> CreateMainEffectBattleCommand;

    public virtual void CreateBackgroundEffectBattle(CreateBackgroundEffectBattleCommand command)
    {

    }
    public virtual void Execute(CreateBackgroundEffectBattleCommand command)
    {
        CreateBackgroundEffectBattleCommand.Invoke(command);
    }
    public Signal<CreateBackgroundEffectBattleCommand> CreateBackgroundEffectBattleCommand;

    /// <summary>
    /// Creating the battle and preparing it are separate commands with separate signals; running
    /// one does not run the other in this class.
    /// </summary>
    public virtual void CreateBattle(CreateBattleCommand command)
    {

    }
    public virtual void Execute(CreateBattleCommand command)
    {
        CreateBattleCommand.Invoke(command);
    }
    public Signal<CreateBattleCommand> CreateBattleCommand;

    public virtual void OpenMenu(OpenMenuCommand command)
    {

    }
    public virtual void Execute(OpenMenuCommand command)
    {
        OpenMenuCommand.Invoke(command);
    }
    public Signal<OpenMenuCommand> OpenMenuCommand;

    /// <summary>
    /// Quit and PauseWhenQuitBattle each have their own signal, and raising one does not raise the
    /// other here.
    /// </summary>
    public virtual void Quit(QuitCommand command)
    {

    }
    public virtual void Execute(QuitCommand command)
    {
        QuitCommand.Invoke(command);
    }
    public Signal<QuitCommand> QuitCommand;

    public virtual void CallParallax(CallParallaxCommand command)
    {

    }
    public virtual void Execute(CallParallaxCommand command)
    {
        CallParallaxCommand.Invoke(command);
    }
    public Signal<CallParallaxCommand> CallParallaxCommand;

    /// <summary>
    /// Runs nothing on its own; any step that depends on loading having finished has to sit in an
    /// override.
    /// </summary>
    public virtual void LoadBattleDone(LoadBattleDoneCommand command)
    {

    }
    public virtual void Execute(LoadBattleDoneCommand command)
    {
        LoadBattleDoneCommand.Invoke(command);
    }
    public Signal<LoadBattleDoneCommand> LoadBattleDoneCommand;

    public virtual void CreateSpecialImpactEffectBattle(CreateSpecialImpactEffectBattleCommand command)
    {

    }
    public virtual void Execute(CreateSpecialImpactEffectBattleCommand command)
    {
        CreateSpecialImpactEffectBattleCommand.Invoke(command);
    }
    public Signal<CreateSpecialImpactEffectBattleCommand> CreateSpecialImpactEffectBattleCommand;

    public virtual void CreateCutInEffectBattle(CreateCutInEffectBattleCommand command)
    {

    }
    public virtual void Execute(CreateCutInEffectBattleCommand command)
    {
        CreateCutInEffectBattleCommand.Invoke(command);
    }
    public Signal<CreateCutInEffectBattleCommand> CreateCutInEffectBattleCommand;

    public virtual void PauseWhenQuitBattle(PauseWhenQuitBattleCommand command)
    {

    }
    public virtual void Execute(PauseWhenQuitBattleCommand command)
    {
        PauseWhenQuitBattleCommand.Invoke(command);
    }
    public Signal<PauseWhenQuitBattleCommand> PauseWhenQuitBattleCommand;

    public virtual void CloseLoadingBattle(CloseLoadingBattleCommand command)
    {

    }
    public virtual void Execute(CloseLoadingBattleCommand command)
    {
        CloseLoadingBattleCommand.Invoke(command);
    }
    public Signal<CloseLoadingBattleCommand> CloseLoadingBattleCommand;

    /// <summary>
    /// The command object reaches this handler unread, so any toggle value it carries has no effect
    /// unless an override reads it.
    /// </summary>
    public virtual void UpdateToogleAuto(UpdateToogleAutoCommand command)
    {

    }
    public virtual void Execute(UpdateToogleAutoCommand command)
    {
        UpdateToogleAutoCommand.Invoke(command);
    }
    public Signal<UpdateToogleAutoCommand> UpdateToogleAutoCommand;

    public virtual void UpdateHeroHelperIcon(UpdateHeroHelperIconCommand command)
    {

    }
    /// <summary>
    /// Like every Execute overload here, it only forwards to the signal field, which must already
    /// be assigned by InitViewModel.
    /// </summary>
    public virtual void Execute(UpdateHeroHelperIconCommand command)
    {
        UpdateHeroHelperIconCommand.Invoke(command);
    }
    /// <summary>
    /// The last signal field; InitViewModel assigns every signal field declared in this class, and
    /// a new one needs its own assignment there.
    /// </summary>
    public Signal<UpdateHeroHelperIconCommand> UpdateHeroHelperIconCommand;
}
