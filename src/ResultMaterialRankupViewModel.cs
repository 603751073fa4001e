/*
 * Observable result of a material rank-up: the MaterialViewModel involved and a Number, each held
 * in a P<T> that Bind creates. The getters and setters go through those wrappers, so Bind must
 * have run before they are used. FillProperties lists Material, which holds another view model,
 * with its first flag true, and Number with all flags false. The concrete
 * ResultMaterialRankupViewModel adds a public Callback delegate.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#region Framework

using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;

#endregion


public class ResultMaterialRankupViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    /// <summary>
    /// Holds a reference to another view model rather than a copy of its data.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<MaterialViewModel> _MaterialProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _NumberProperty;
    
    public ResultMaterialRankupViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<MaterialViewModel> MaterialProperty {
        get {
            return this._MaterialProperty;
        }
        set {
            this._MaterialProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> NumberProperty {
        get {
            return this._NumberProperty;
        }
        set {
            this._NumberProperty = value;
        }
    }
    
    public virtual MaterialViewModel Material {
        get {
            return this.MaterialProperty.@Value;
        }
        set {
            this.MaterialProperty.@Value = value;
        }
    }
    
    public virtual int Number {
        get {
            return this.NumberProperty.@Value;
        }
        set {
            this.NumberProperty.@Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this._MaterialProperty = new uFrame.MVVM.ViewModels.P<MaterialViewModel>(this, "Material");
        this._NumberProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Number");
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MaterialProperty, true, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NumberProperty, false, false, false, false));
    }
}
public class ResultMaterialRankupViewModel : ResultMaterialRankupViewModelBase {
    /// <summary>
    /// A public field with no default, so it stays null until something assigns it; nothing in this
    /// class invokes it.
    /// </summary>
    public Action Callback;

    // Constructors
    public ResultMaterialRankupViewModel (string id ) : 
            base(id) {
    }
}
