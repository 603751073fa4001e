/*
 * Bindable state for a result popup: a name, a description and a collection of reward view models,
 * plus OK and show-rewards signals. Bind creates every holder, so the accessors work only
 * afterwards. The Execute methods push empty commands into the signals, and the Fill methods
 * describe all of these to the framework.
 */
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleResultShowUpViewModelBase : ViewModel
{
    [SerializeField]
    private P<string> _NameProperty;
    [SerializeField]
    private P<string> _DescriptionProperty;
    /// <summary>
    /// This is a bindable collection of child view models. Bind replaces it, so anything added
    /// before Bind is lost.
    /// </summary>
    [SerializeField]
    private ModelCollection<RewardViewModel> _RewardItems;
    [SerializeField]
    private Signal<OkResultCommand>  _OkResult;
    [SerializeField]
    private Signal<ShowRewardsCommand>  _ShowRewards;
    public BattleResultShowUpViewModelBase(string id) : base(id)
    {
    }
    public virtual P<string> NameProperty
    {
        get { return _NameProperty; }
        set { _NameProperty = value; }
    }
    public virtual P<string> DescriptionProperty
    {
        get { return _DescriptionProperty; }
        set { _DescriptionProperty = value; }
    }
    public virtual string Name
    {
        get { return NameProperty.Value; }
        set { NameProperty.Value = value; }
    }
    public virtual string Description
    {
        get { return DescriptionProperty.Value; }
        set { DescriptionProperty.Value = value; }
    }
    public virtual ModelCollection<RewardViewModel> RewardItems
    {
        get { return _RewardItems; }
        set { _RewardItems = value; }
    }
    public virtual Signal<OkResultCommand> OkResult
    {
        get { return _OkResult; }
        set { _OkResult = value; }
    }
    public virtual Signal<ShowRewardsCommand> ShowRewards
    {
        get { return _ShowRewards; }
        set { _ShowRewards = value; }
    }
    
    /// <summary>
    /// base.Bind runs first. After that, each signal, property and the collection are newly
    /// created, and earlier subscriptions are dropped.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        OkResult= new Signal<OkResultCommand>(this);
        ShowRewards= new Signal<ShowRewardsCommand>(this);
        _NameProperty = new P<string>(this, "Name");
        _DescriptionProperty = new P<string>(this, "Description");
        // The collection is registered under the name RewardItems, the same as its accessor.
        _RewardItems = new ModelCollection<RewardViewModel>(this, "RewardItems");
    }
    
    /// <summary>
    /// Executes the OkResult command
    /// </summary>
    public virtual void ExecuteOkResult()
    {
        // Each call publishes a fresh command with no data.
        OkResult.OnNext(new OkResultCommand() {});
    }
    
    /// <summary>
    /// Executes the ShowRewards command
    /// </summary>
    public virtual void ExecuteShowRewards()
    {
        ShowRewards.OnNext(new ShowRewardsCommand() {});
    }
    /// <summary>
    /// Both commands are registered as void, matching the parameterless Execute methods.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OkResult", OkResult){ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ShowRewards", ShowRewards){ParameterType = typeof(void)});
    }
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DescriptionProperty, false, false, false, false));
        // Only the reward collection has the first two flags set. It is the sole entry here
        // holding child view models.
        list.Add(new ViewModelPropertyInfo(_RewardItems, true, true, false, false));
    }
}
