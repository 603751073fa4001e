/*
 * Declares the tower-detail view model's reactive state: a Stage property, Enemies and Rewards
 * collections, and two parameterless command signals. Bind creates all five members, so the
 * property getters return null until Bind has run. Each Execute method pushes a fresh command
 * object into its signal for subscribers to handle. FillCommands and FillProperties append these
 * members to the lists the ViewModel base passes in.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CastleTowerDetailViewModelBase : ViewModel {
    
    public CastleTowerDetailViewModelBase(string id) : base(id) {
    }

    public override void Bind() {
        base.Bind();
        // Signals are created with this view model as owner; calling either Execute method before
        // Bind throws NullReferenceException, because the signal fields are still null.
        ReloadTowerDetail = new Signal<ReloadTowerDetailCommand>(this);
PrapareToTowerBattle = new Signal<PrapareToTowerBattleCommand>(this);
        // The string is the property name used by the framework, while the C# field and accessor
        // carry a Property suffix.
        _StageProperty = new P<UserTowerStage>(this, "Stage");
    	_Enemies = new ModelCollection<EnemyIconViewModel>(this, "Enemies");
    _Rewards = new ModelCollection<MissionRewardViewModel>(this, "Rewards");
        
    }

    public virtual void ExecuteReloadTowerDetail() {
        ReloadTowerDetail.OnNext(new ReloadTowerDetailCommand());
    }

    public virtual void ExecutePrapareToTowerBattle() {
        PrapareToTowerBattle.OnNext(new PrapareToTowerBattleCommand());
    }

    private P<UserTowerStage> _StageProperty;
            
    public virtual P<UserTowerStage> StageProperty
    {
        get { return _StageProperty; }
        set { _StageProperty = value; }
    }
    /// <summary>
    /// Reads and writes through StageProperty.Value, so it also throws if used before Bind.
    /// </summary>
    public virtual UserTowerStage Stage
    {
        get { return StageProperty.Value; }
        set { StageProperty.Value = value; }
    }

    private ModelCollection<EnemyIconViewModel> _Enemies;
    
    public virtual ModelCollection<EnemyIconViewModel> Enemies
    {
        get { return _Enemies; }
        set { _Enemies = value; }
    }

    private ModelCollection<MissionRewardViewModel> _Rewards;
    
    public virtual ModelCollection<MissionRewardViewModel> Rewards
    {
        get { return _Rewards; }
        set { _Rewards = value; }
    }

    private Signal<ReloadTowerDetailCommand> _ReloadTowerDetail;
            
    public virtual Signal<ReloadTowerDetailCommand> ReloadTowerDetail
    {
        get { return _ReloadTowerDetail; }
        set { _ReloadTowerDetail = value; }
    }

    private Signal<PrapareToTowerBattleCommand> _PrapareToTowerBattle;
            
    public virtual Signal<PrapareToTowerBattleCommand> PrapareToTowerBattle
    {
        get { return _PrapareToTowerBattle; }
        set { _PrapareToTowerBattle = value; }
    }

    /// <summary>
    /// typeof(void) marks both commands as taking no argument.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ReloadTowerDetail", ReloadTowerDetail) {ParameterType = typeof (void)});
list.Add(new ViewModelCommandInfo("PrapareToTowerBattle", PrapareToTowerBattle) {ParameterType = typeof (void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The scalar Stage passes all four flags as false, while the two collections set the first
        // two to true.
        list.Add(new ViewModelPropertyInfo(_StageProperty, false, false, false, false));
list.Add(new ViewModelPropertyInfo(_Enemies, true, true, false, false));
list.Add(new ViewModelPropertyInfo(_Rewards, true, true, false, false));
    }
}
