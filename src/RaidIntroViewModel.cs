/*
 * Backs the raid intro screen with one observable RaidStage property and two no-argument commands
 * for sharing or not sharing the raid. Bind creates the wrapper and both signals, and the accessor
 * and Execute methods read through them, so Bind has to run before any of them. FillCommands and
 * FillProperties list those same objects for the framework.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.IOC;

public class RaidIntroViewModelBase : ViewModel {
    /// <summary>
    /// Null until Bind.
    /// </summary>
    private P<RaidStage> _RaidStageProperty;
    private Signal<NoShareRaidCommand> _NoShareRaid;
    private Signal<ShareRaidCommand> _ShareRaid;
    
    public RaidIntroViewModelBase(string id) : base(id) {
    }
    
    public virtual P<RaidStage> RaidStageProperty {
        get { return _RaidStageProperty; }
        set { _RaidStageProperty = value; }
    }

    public virtual RaidStage RaidStage {
        // Reads through RaidStageProperty, so this throws before Bind.
        get { return RaidStageProperty.Value; }
        set { RaidStageProperty.Value = value; } 
    }
    
    public virtual Signal<NoShareRaidCommand> NoShareRaid {
        get { return _NoShareRaid; }
        set { _NoShareRaid = value; }
    }
    
    public virtual Signal<ShareRaidCommand> ShareRaid {
        get { return _ShareRaid; }
        set { _ShareRaid = value; }
    }

    /// <summary>
    /// The name "RaidStage" given to the wrapper matches the public accessor.
    /// </summary>
    public override void Bind() {
        base.Bind();
        NoShareRaid = new Signal<NoShareRaidCommand>(this);
        ShareRaid = new Signal<ShareRaidCommand>(this);
        _RaidStageProperty = new P<RaidStage>(this,"RaidStage");
    }

     /// <summary>
     /// Publishes a new empty command to subscribers of NoShareRaid on each call.
     /// </summary>
     public virtual void ExecuteNoShareRaid(){
            NoShareRaid.OnNext(new NoShareRaidCommand() {
            });
        }
        public virtual void ExecuteShareRaid(){
            ShareRaid.OnNext(new ShareRaidCommand() {
            });
        }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        
        // Both commands are listed as taking no argument.
        list.Add(new ViewModelCommandInfo("NoShareRaid", NoShareRaid){ParameterType =  typeof(void)});
        list.Add(new ViewModelCommandInfo("ShareRaid", ShareRaid){ParameterType =  typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        
        // RaidStage is registered with every flag false, the same as other non-view-model values
        // in these files.
        list.Add(new ViewModelPropertyInfo(_RaidStageProperty, false, false, false, false));
    }
}

public class RaidIntroViewModel : RaidIntroViewModelBase {
    public RaidIntroViewModel(string id) : base(id) {
    }
}
