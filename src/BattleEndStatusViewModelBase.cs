/*
 * Holds the state and command channels shared by the battle-end screens: two bindable properties
 * and five signals. Bind must run before anything else is used, because it creates every property
 * and signal object. The Execute methods then push commands into those signals. FillCommands and
 * FillProperties describe the signals and properties to the framework by name and parameter type.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleEndStatusViewModelBase : ViewModel
{
    /// <summary>
    /// These property holders stay null until Bind assigns them. Before then, the typed accessors
    /// HeroLeader and ResultData throw when they dereference them.
    /// </summary>
    [SerializeField]
    private P<HeroAnimationViewModel> _HeroLeaderProperty;
    [SerializeField]
    private P<BattleResultData> _ResultDataProperty;
    /// <summary>
    /// These are command channels. Each Execute method below publishes into exactly one of them,
    /// and Bind replaces all five with new instances.
    /// </summary>
    [SerializeField]
    private Signal<ShowBattleResultCommand>  _ShowBattleResult;
    [SerializeField]
    private Signal<GoContinueCommand>  _GoContinue;
    [SerializeField]
    private Signal<LoadHeroLeaderCommand>  _LoadHeroLeader;
    [SerializeField]
    private Signal<CheckGoContinueOrOpenRewardCommand>  _CheckGoContinueOrOpenReward;
    [SerializeField]
    private Signal<GoHomeCommand>  _GoHome;
    public BattleEndStatusViewModelBase(string id) : base(id)
    {
    }
    public virtual P<HeroAnimationViewModel> HeroLeaderProperty
    {
        get { return _HeroLeaderProperty; }
        set { _HeroLeaderProperty = value; }
    }
    public virtual P<BattleResultData> ResultDataProperty
    {
        get { return _ResultDataProperty; }
        set { _ResultDataProperty = value; }
    }
    /// <summary>
    /// This unwraps HeroLeaderProperty, so a set goes through the P wrapper rather than replacing
    /// the wrapper itself.
    /// </summary>
    public virtual HeroAnimationViewModel HeroLeader
    {
        get { return HeroLeaderProperty.Value; }
        set { HeroLeaderProperty.Value = value; }
    }
    public virtual BattleResultData ResultData
    {
        get { return ResultDataProperty.Value; }
        set { ResultDataProperty.Value = value; }
    }
    public virtual Signal<ShowBattleResultCommand> ShowBattleResult
    {
        get { return _ShowBattleResult; }
        set { _ShowBattleResult = value; }
    }
    public virtual Signal<GoContinueCommand> GoContinue
    {
        get { return _GoContinue; }
        set { _GoContinue = value; }
    }
    public virtual Signal<LoadHeroLeaderCommand> LoadHeroLeader
    {
        get { return _LoadHeroLeader; }
        set { _LoadHeroLeader = value; }
    }
    public virtual Signal<CheckGoContinueOrOpenRewardCommand> CheckGoContinueOrOpenReward
    {
        get { return _CheckGoContinueOrOpenReward; }
        set { _CheckGoContinueOrOpenReward = value; }
    }
    public virtual Signal<GoHomeCommand> GoHome
    {
        get { return _GoHome; }
        set { _GoHome = value; }
    }
    
    /// <summary>
    /// base.Bind runs first so the inherited setup precedes this. Every signal and property is then
    /// recreated, which means a second Bind discards the old instances together with anything
    /// subscribed to them.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        ShowBattleResult= new Signal<ShowBattleResultCommand>(this);
        GoContinue= new Signal<GoContinueCommand>(this);
        LoadHeroLeader= new Signal<LoadHeroLeaderCommand>(this);
        CheckGoContinueOrOpenReward= new Signal<CheckGoContinueOrOpenRewardCommand>(this);
        GoHome= new Signal<GoHomeCommand>(this);
        // The string passed here is the property name, and it matches the HeroLeader and
        // ResultData accessors above.
        _HeroLeaderProperty = new P<HeroAnimationViewModel>(this, "HeroLeader");
        _ResultDataProperty = new P<BattleResultData>(this, "ResultData");
    }
    
    /// <summary>
    /// Executes the ShowBattleResult command
    /// </summary>
    public virtual void ExecuteShowBattleResult(BattleResultData argument)
    {
        // The raw result is wrapped in a new ShowBattleResultCommand. ResultData itself is left
        // untouched, so subscribers must read the argument from the command.
        ShowBattleResult.OnNext(new ShowBattleResultCommand() {Argument = argument });
    }
    
    /// <summary>
    /// Executes the CheckGoContinueOrOpenReward command
    /// </summary>
    public virtual void ExecuteCheckGoContinueOrOpenReward()
    {
        // A fresh command with no argument is built on every call.
        CheckGoContinueOrOpenReward.OnNext(new CheckGoContinueOrOpenRewardCommand() {});
    }
    /// <summary>
    /// Executes the GoContinue command
    /// </summary>
    public virtual void Execute(GoContinueCommand argument)
    {
        // The overloads that take a prebuilt command forward it unchanged, so any fields the
        // caller set reach the subscribers.
        GoContinue.OnNext(argument);
    }
    /// <summary>
    /// Executes the LoadHeroLeader command
    /// </summary>
    public virtual void Execute(LoadHeroLeaderCommand argument)
    {
        LoadHeroLeader.OnNext(argument);
    }
    /// <summary>
    /// Executes the GoHome command
    /// </summary>
    public virtual void Execute(GoHomeCommand argument)
    {
        GoHome.OnNext(argument);
    }
    /// <summary>
    /// These five entries are appended after the inherited ones. ShowBattleResult declares the bare
    /// BattleResultData as its parameter, CheckGoContinueOrOpenReward declares void, and the other
    /// three declare their own command type. Each matches the argument its Execute method takes.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ShowBattleResult", ShowBattleResult){ParameterType = typeof(BattleResultData)});
        list.Add(new ViewModelCommandInfo("GoContinue", GoContinue){ParameterType = typeof(GoContinueCommand)});
        list.Add(new ViewModelCommandInfo("LoadHeroLeader", LoadHeroLeader){ParameterType = typeof(LoadHeroLeaderCommand)});
        list.Add(new ViewModelCommandInfo("CheckGoContinueOrOpenReward", CheckGoContinueOrOpenReward){ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("GoHome", GoHome){ParameterType = typeof(GoHomeCommand)});
    }
    /// <summary>
    /// The fields are read directly, so this must run after Bind or null holders get registered.
    /// Only HeroLeader, whose value is a view model, has its first flag set.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_HeroLeaderProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ResultDataProperty, false, false, false, false));
    }
}
