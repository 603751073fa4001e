/*
 * Backs the raid reward info screen with two collections, misc items and equipment, and one
 * no-argument reload command. Bind creates the signal and both collections, so it must run before
 * they are read. The concrete subclass adds one disposable field outside the framework's lists.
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

public class RaidRewardInfoViewModelBase : ViewModel {
    /// <summary>
    /// All three fields are null until Bind.
    /// </summary>
    private ModelCollection<MiscViewModel> _MiscItems;
    private ModelCollection<MasterEquipViewModel> _EquipItems;
    private Signal<ReloadRaidRewardInfoCommand> _ReloadRaidRewardInfo;
    
    public RaidRewardInfoViewModelBase(string id) : base(id) {
    }
    
    public virtual ModelCollection<MiscViewModel> MiscItems {
        get { return _MiscItems; }
        set { _MiscItems = value; }
    }
    
    public virtual ModelCollection<MasterEquipViewModel> EquipItems {
        get { return _EquipItems; }
        set { _EquipItems = value; }
    }
    
    public virtual Signal<ReloadRaidRewardInfoCommand> ReloadRaidRewardInfo {
        get { return _ReloadRaidRewardInfo; }
        set { _ReloadRaidRewardInfo = value; }
    }

    /// <summary>
    /// The collection names passed here match the public accessors.
    /// </summary>
    public override void Bind() {
        base.Bind();
        ReloadRaidRewardInfo = new Signal<ReloadRaidRewardInfoCommand>(this);
        _MiscItems = new ModelCollection<MiscViewModel>(this,"MiscItems");
        _EquipItems = new ModelCollection<MasterEquipViewModel>(this,"EquipItems");
    }

     /// <summary>
     /// Publishes a new empty reload command through the signal; before Bind the signal is null and
     /// this throws.
     /// </summary>
     public virtual void ExecuteReloadRaidRewardInfo(){
            ReloadRaidRewardInfo.OnNext(new ReloadRaidRewardInfoCommand() {
            });
        }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        
        list.Add(new ViewModelCommandInfo("ReloadRaidRewardInfo", ReloadRaidRewardInfo){ParameterType =  typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        
        // Both collections use the flags seen on view-model collections elsewhere in these files.
        list.Add(new ViewModelPropertyInfo(_MiscItems, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_EquipItems, true, true, false, false));
    }
}

public class RaidRewardInfoViewModel : RaidRewardInfoViewModelBase {
    public RaidRewardInfoViewModel(string id) : base(id) {
    }
    /// <summary>
    /// Plain field, not reported to the framework, and null until assigned.
    /// </summary>
    public IDisposable ReloadDisposable;

}
