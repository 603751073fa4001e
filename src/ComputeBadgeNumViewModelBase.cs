/*
 * Generated base view model with one observable string, Types, and no commands. Bind creates the
 * P<string> wrapper after the framework's Bind. The Types accessor reads and writes that wrapper's
 * Value, so it needs Bind to have run.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class ComputeBadgeNumViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    private uFrame.MVVM.ViewModels.P<string> _TypesProperty;
    
    public ComputeBadgeNumViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> TypesProperty {
        get {
            return _TypesProperty;
        }
        set {
            _TypesProperty = value;
        }
    }
    
    public virtual string Types {
        get {
            return TypesProperty.Value;
        }
        set {
            TypesProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // The wrapper's name string matches the Types accessor.
        _TypesProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Types");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // This is the single property registered, and FillCommands adds nothing beyond the base.
        list.Add(new ViewModelPropertyInfo(_TypesProperty, false, false, false, false));
    }
}
