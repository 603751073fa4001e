/*
 * Ties a ShowNewEquipAnimViewModel to a view that both sends and listens for one command.
 * ExecuteCloseShowNewEquip pushes a CloseShowNewEquipCommand into CloseShowNewEquip with the model
 * as Sender, and Bind registers CloseShowNewEquipExecuted on that same stream when
 * _BindCloseShowNewEquip is set.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using uFrame.IOC;
public class ShowNewEquipAnimViewBase : ViewBase {
    
    #region Fields
    
    #endregion

    #region Availables Properties and Triggers
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    
    
    // Start IProvideBindings Implementation
    
    public override Type ViewModelType {
        get {
            return typeof(ShowNewEquipAnimViewModel);
        }
    }
    
    public ShowNewEquipAnimViewModel ShowNewEquipAnim {
        get {
            return ((ShowNewEquipAnimViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    // Start IBindableView Implementation
    public override void Bind() {
        base.Bind();
        // The toggle is a public serialized field that defaults to true, so the hook is attached
        // unless data turns it off.
        if (_BindCloseShowNewEquip) {
            this.BindCommandExecuted(this.ShowNewEquipAnim.CloseShowNewEquip, this.CloseShowNewEquipExecuted);
        }
    }
    #endregion

    #region Commands
    
    // Start ICommandBinder Implementation
    [HideInInspector()]
    [UFToggleGroup("CloseShowNewEquip")]
    public bool _BindCloseShowNewEquip = true;
    /// <summary>
    /// Empty by default; override it to react when the command arrives. The argument carries the
    /// Sender set by whoever pushed the command.
    /// </summary>
    public virtual void CloseShowNewEquipExecuted(CloseShowNewEquipCommand command) {
    }
    
    public virtual void ExecuteCloseShowNewEquip() {
        this.ShowNewEquipAnim.CloseShowNewEquip.OnNext(new CloseShowNewEquipCommand() {
            Sender = this.ShowNewEquipAnim});
    }
    #endregion
}
