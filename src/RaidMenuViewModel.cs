/*
 * Exposes the list of raid stage items as one observable collection, created in Bind and reported
 * in FillProperties; no commands.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.IOC;

public class RaidMenuViewModelBase : ViewModel {
    private ModelCollection<RaidStageItemViewModel> _Raids;
    
    public RaidMenuViewModelBase(string id) : base(id) {
    }
    
    public virtual ModelCollection<RaidStageItemViewModel> Raids {
        get { return _Raids; }
        set { _Raids = value; }
    }

    public override void Bind() {
        base.Bind();
        // Raids is null until this runs.
        _Raids = new ModelCollection<RaidStageItemViewModel>(this,"Raids");
    }
    
    /// <summary>
    /// Adds nothing beyond the base commands, since this view model has none.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        
        list.Add(new ViewModelPropertyInfo(_Raids, true, true, false, false));
    }
}

public class RaidMenuViewModel : RaidMenuViewModelBase {
    public RaidMenuViewModel(string id) : base(id) {
    }
}
