/*
 * Backs the raid stage info screen with the current RaidStage, a collection of users in the raid
 * and a reload command. Bind creates all three framework members, and the accessors and Execute
 * method read through them. The concrete subclass adds a disposable handle and a dictionary of
 * damage lists keyed by long, both kept outside the framework's property lists.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.IOC;

public class RaidStageInfoViewModelBase : ViewModel {
    /// <summary>
    /// Null until Bind, along with the other two fields.
    /// </summary>
    private P<RaidStage> _RaidProperty;
    private ModelCollection<UserInRaidViewModel> _Users;
    private Signal<ReloadRaidStageInfoCommand> _ReloadRaidStageInfo;
    
    public RaidStageInfoViewModelBase(string id) : base(id) {
    }
    
    public virtual P<RaidStage> RaidProperty {
        get { return _RaidProperty; }
        set { _RaidProperty = value; }
    }

    /// <summary>
    /// Throws NullReferenceException if read before Bind.
    /// </summary>
    public virtual RaidStage Raid {
        get { return RaidProperty.Value; }
        set { RaidProperty.Value = value; } 
    }
    
    public virtual ModelCollection<UserInRaidViewModel> Users {
        get { return _Users; }
        set { _Users = value; }
    }
    
    public virtual Signal<ReloadRaidStageInfoCommand> ReloadRaidStageInfo {
        get { return _ReloadRaidStageInfo; }
        set { _ReloadRaidStageInfo = value; }
    }

    /// <summary>
    /// The signal goes through the virtual setter while the property and collection go straight to
    /// their fields.
    /// </summary>
    public override void Bind() {
        base.Bind();
        ReloadRaidStageInfo = new Signal<ReloadRaidStageInfoCommand>(this);
        _RaidProperty = new P<RaidStage>(this,"Raid");
        _Users = new ModelCollection<UserInRaidViewModel>(this,"Users");
    }

     /// <summary>
     /// Each call pushes a new empty command to the signal's subscribers.
     /// </summary>
     public virtual void ExecuteReloadRaidStageInfo(){
            ReloadRaidStageInfo.OnNext(new ReloadRaidStageInfoCommand() {
            });
        }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        
        list.Add(new ViewModelCommandInfo("ReloadRaidStageInfo", ReloadRaidStageInfo){ParameterType =  typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        
        list.Add(new ViewModelPropertyInfo(_RaidProperty, false, false, false, false));
        // Raid is registered with all flags false; the Users collection of view models gets the
        // first two flags true.
        list.Add(new ViewModelPropertyInfo(_Users, true, true, false, false));
    }
}

public class RaidStageInfoViewModel : RaidStageInfoViewModelBase {
    public RaidStageInfoViewModel(string id) : base(id) {
    }
    
    /// <summary>
    /// Plain field, null until assigned elsewhere.
    /// </summary>
    public IDisposable ReloadDisposable;
    /// <summary>
    /// Created empty at construction, so it exists before Bind; each long key maps to its own list
    /// of RaidDamage entries.
    /// </summary>
    public Dictionary<long, List<RaidDamage>> FilterDamages = new Dictionary<long, List<RaidDamage>>();

}
