/*
 * Generated base view model holding a single observable int named Type and no commands. Bind
 * creates the P<int> wrapper, and the Type accessor reads and writes that wrapper's Value, so Type
 * needs Bind to have run first.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class BadgeNumViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    private uFrame.MVVM.ViewModels.P<int> _TypeProperty;
    
    public BadgeNumViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> TypeProperty {
        get {
            return _TypeProperty;
        }
        set {
            _TypeProperty = value;
        }
    }
    
    public virtual int Type {
        get {
            return TypeProperty.Value;
        }
        set {
            TypeProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        _TypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Type");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Registers the wrapper made in Bind with the same four false flags used for the other
        // scalar properties in these view models.
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
    }
}
