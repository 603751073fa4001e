/*
 * Represents one tab of materials grouped by HeroType, holding an observable type value, the
 * MaterialViewModel items in that tab, and a ReloadMaterialsInType command. Bind creates all
 * three, and ExecuteReloadMaterialsInType emits a new command through the signal. FillCommands and
 * FillProperties report them. MaterialListViewModel holds a collection of these tabs.
 */
using uFrame.MVVM.ViewModels;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using System.Collections.Generic;



public partial class MaterialTypeTabViewModelBase : ViewModel {
    private P<HeroType> _TypeProperty;
    
    private ModelCollection<MaterialViewModel> _Materials;
    
    private Signal<ReloadMaterialsInTypeCommand> _ReloadMaterialsInType;
    
    public MaterialTypeTabViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<HeroType> TypeProperty {
        get {
            return _TypeProperty;
        }
        set {
            _TypeProperty = value;
        }
    }
    
    public virtual HeroType Type {
        get {
            return TypeProperty.Value;
        }
        set {
            // Setting the type leaves Materials unchanged; nothing in this class links the two.
            TypeProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<MaterialViewModel> Materials {
        get {
            return _Materials;
        }
        set {
            _Materials = value;
        }
    }
    
    public virtual Signal<ReloadMaterialsInTypeCommand> ReloadMaterialsInType {
        get {
            return _ReloadMaterialsInType;
        }
        set {
            _ReloadMaterialsInType = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        ReloadMaterialsInType = new Signal<ReloadMaterialsInTypeCommand>(this);
        _TypeProperty = new P<HeroType>(this, "Type");
        _Materials = new ModelCollection<MaterialViewModel>(this, "Materials");
    }
    
    public virtual void ExecuteReloadMaterialsInType() {
        // Emits a new command on each call. The signal is null before Bind, so calling this
        // earlier throws.
        this.ReloadMaterialsInType.OnNext(new ReloadMaterialsInTypeCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ReloadMaterialsInType", ReloadMaterialsInType) { ParameterType = typeof(void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // HeroType is the only property in these view models registered with the third flag set;
        // all the others leave it false.
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_Materials, true, true, false, false));
    }
}

public partial class MaterialTypeTabViewModel : MaterialTypeTabViewModelBase
{
    public MaterialTypeTabViewModel(string id) : 
            base(id) {
    }
}
