/*
 * Generated base view model for a toggle button: one observable int named Properties and a
 * parameterless Toggle command signal. Bind creates both, and the Properties accessor and
 * ExecuteToggle dereference them, so both need Bind first. FillCommands and FillProperties publish
 * the signal and the property to the framework under their names.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class ButtonToggleViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    private uFrame.MVVM.ViewModels.P<int> _PropertiesProperty;
    
    private uFrame.MVVM.ViewModels.Signal<ToggleCommand> _Toggle;
    
    public ButtonToggleViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> PropertiesProperty {
        get {
            return _PropertiesProperty;
        }
        set {
            _PropertiesProperty = value;
        }
    }
    
    /// <summary>
    /// Goes through the wrapper's Value; assigning PropertiesProperty instead replaces the wrapper
    /// object itself.
    /// </summary>
    public virtual int Properties {
        get {
            return PropertiesProperty.Value;
        }
        set {
            PropertiesProperty.Value = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<ToggleCommand> Toggle {
        get {
            return _Toggle;
        }
        set {
            _Toggle = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        Toggle = new uFrame.MVVM.ViewModels.Signal<ToggleCommand>(this);
        // The name string matches the plain Properties accessor.
        _PropertiesProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Properties");
    }
    
    /// <summary>
    /// Each call sends a new ToggleCommand instance through the Toggle signal.
    /// </summary>
    public virtual void ExecuteToggle() {
        this.Toggle.OnNext(new ToggleCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Toggle", Toggle) { ParameterType = typeof (void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_PropertiesProperty, false, false, false, false));
    }
}
