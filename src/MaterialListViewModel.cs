/*
 * Exposes a list of material tabs and a reload command. Bind creates the Tabs collection and the
 * ReloadMaterialList signal, and ExecuteReloadMaterialList pushes a fresh command through that
 * signal. FillCommands and FillProperties report both to the framework.
 */
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using System.Collections.Generic;



public partial class MaterialListViewModelBase : ViewModel {
    private ModelCollection<MaterialTypeTabViewModel> _Tabs;
    
    private Signal<ReloadMaterialListCommand> _ReloadMaterialList;
    
    public MaterialListViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual ModelCollection<MaterialTypeTabViewModel> Tabs {
        get {
            return _Tabs;
        }
        set {
            _Tabs = value;
        }
    }
    
    public virtual Signal<ReloadMaterialListCommand> ReloadMaterialList {
        get {
            return _ReloadMaterialList;
        }
        set {
            _ReloadMaterialList = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // The signal is assigned through the virtual property setter rather than the field, so a
        // subclass that overrides the setter sees this assignment.
        ReloadMaterialList = new Signal<ReloadMaterialListCommand>(this);
        _Tabs = new ModelCollection<MaterialTypeTabViewModel>(this, "Tabs");
    }
    
    public virtual void ExecuteReloadMaterialList() {
        // A new ReloadMaterialListCommand is created on every call. This throws if Bind has not
        // yet created the signal.
        this.ReloadMaterialList.OnNext(new ReloadMaterialListCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // A ParameterType of void marks the command as taking no argument.
        list.Add(new ViewModelCommandInfo("ReloadMaterialList", ReloadMaterialList) { ParameterType = typeof(void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_Tabs, true, true, false, false));
    }
}

public partial class MaterialListViewModel : MaterialListViewModelBase
{
    
    public MaterialListViewModel(string id) : 
            base(id) {
    }
}
