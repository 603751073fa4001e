/*
 * Copies an inspector-set integer into a ButtonToggleViewModel's Properties and offers a method
 * that fires the model's Toggle command. Bind sets up nothing beyond the base.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;


public class ButtonToggleViewBase : ViewBase {
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public int _Properties;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ButtonToggleViewModel);
        }
    }
    
    public ButtonToggleViewModel ButtonToggle {
        get {
            return ((ButtonToggleViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// base.InitializeViewModel runs first, so the _Properties copy is applied after whatever the
    /// base sets.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        ButtonToggleViewModel ViewModel = ((ButtonToggleViewModel)(model));
        ViewModel.Properties = this._Properties;
    }
    
    public override void Bind() {
        base.Bind();
    }
    
    /// <summary>
    /// Publishes a new ToggleCommand whose Sender is the current view model. If no view model is
    /// bound, ButtonToggle is null and the Toggle access throws.
    /// </summary>
    public virtual void ExecuteToggle() {
        this.ButtonToggle.Toggle.OnNext(new ToggleCommand(){
            Sender = this.ButtonToggle,
        });
    }
}
