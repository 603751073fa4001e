/*
 * View model base for one raid stage entry. It holds the user's RaidStage as an observable
 * property, along with five command signals: show info, start, share, get reward and time out. It
 * describes these to the framework through FillCommands and FillProperties. Bind creates the
 * signals and the property, so until Bind has run the accessors and Execute methods return or
 * dereference null. RaidStageItemViewModel is the concrete subclass and only forwards the id.
 */
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
#pragma warning disable 67
#pragma warning disable 219
public class RaidStageItemViewModelBase : ViewModel {
    
    /// <summary>
    /// Backing observable for UserRaid, created in Bind with the name UserRaid.
    /// </summary>
    private P<RaidStage> _UserRaidProperty;
    
    private Signal<ShowInfoThisRaidCommand> _ShowInfoThisRaid;
    
    private Signal<StartThisRaidCommand> _StartThisRaid;
    
    private Signal<ShareThisRaidCommand> _ShareThisRaid;
    
    private Signal<GetRewardThisRaidCommand> _GetRewardThisRaid;
    
    private Signal<TimeOutThisRaidCommand> _TimeOutThisRaid;
    
    public RaidStageItemViewModelBase (string id) : 
            base(id) {
    }
    
    public virtual P<RaidStage> UserRaidProperty {
        get {
            return _UserRaidProperty;
        }
        set {
            _UserRaidProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes pass through the observable's Value, so setting UserRaid goes through the
    /// observable rather than replacing it. Before Bind, this access throws NullReferenceException.
    /// </summary>
    public virtual RaidStage UserRaid {
        get {
            return UserRaidProperty.Value;
        }
        set {
            UserRaidProperty.Value = value;
        }
    }
    
    public virtual Signal<ShowInfoThisRaidCommand> ShowInfoThisRaid {
        get {
            return _ShowInfoThisRaid;
        }
        set {
            _ShowInfoThisRaid = value;
        }
    }
    
    public virtual Signal<StartThisRaidCommand> StartThisRaid {
        get {
            return _StartThisRaid;
        }
        set {
            _StartThisRaid = value;
        }
    }
    
    public virtual Signal<ShareThisRaidCommand> ShareThisRaid {
        get {
            return _ShareThisRaid;
        }
        set {
            _ShareThisRaid = value;
        }
    }
    
    public virtual Signal<GetRewardThisRaidCommand> GetRewardThisRaid {
        get {
            return _GetRewardThisRaid;
        }
        set {
            _GetRewardThisRaid = value;
        }
    }
    
    public virtual Signal<TimeOutThisRaidCommand> TimeOutThisRaid {
        get {
            return _TimeOutThisRaid;
        }
        set {
            _TimeOutThisRaid = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Each Bind call replaces the signals and the observable with new instances. Subscriptions
        // made to the previous instances are then no longer reachable through these accessors.
        this.ShowInfoThisRaid = new Signal<ShowInfoThisRaidCommand>(this);
        this.StartThisRaid = new Signal<StartThisRaidCommand>(this);
        this.ShareThisRaid = new Signal<ShareThisRaidCommand>(this);
        this.GetRewardThisRaid = new Signal<GetRewardThisRaidCommand>(this);
        this.TimeOutThisRaid = new Signal<TimeOutThisRaidCommand>(this);
        this._UserRaidProperty = new P<RaidStage>(this, "UserRaid");
    }
    
    /// <summary>
    /// Unlike the view-side Execute methods, this publishes a command with no Sender set.
    /// </summary>
    public virtual void ExecuteShowInfoThisRaid() {
        ShowInfoThisRaid.OnNext(new ShowInfoThisRaidCommand());
    }
    
    public virtual void ExecuteStartThisRaid() {
        StartThisRaid.OnNext(new StartThisRaidCommand());
    }
    
    public virtual void ExecuteShareThisRaid() {
        ShareThisRaid.OnNext(new ShareThisRaidCommand());
    }
    
    public virtual void ExecuteGetRewardThisRaid() {
        GetRewardThisRaid.OnNext(new GetRewardThisRaidCommand());
    }
    
    public virtual void ExecuteTimeOutThisRaid() {
        TimeOutThisRaid.OnNext(new TimeOutThisRaidCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // Every command is registered as parameterless. FillCommands reads the signal fields, so
        // if it runs before Bind it registers null signals.
        list.Add(new ViewModelCommandInfo("ShowInfoThisRaid", this.ShowInfoThisRaid) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("StartThisRaid", this.StartThisRaid) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ShareThisRaid", this.ShareThisRaid) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("GetRewardThisRaid", this.GetRewardThisRaid) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("TimeOutThisRaid", this.TimeOutThisRaid) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // UserRaid is the only property registered here, and all four flags are false for this
        // scalar property.
        list.Add(new ViewModelPropertyInfo(_UserRaidProperty, false, false, false, false));
    }
}
/// <summary>
/// Concrete view model; it adds nothing beyond passing the id to the base constructor.
/// </summary>
public class RaidStageItemViewModel : RaidStageItemViewModelBase {
    
    public RaidStageItemViewModel(string id) : 
            base(id) {
    }
}
