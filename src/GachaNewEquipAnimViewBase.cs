/*
 * Binds a GachaNewEquipAnimViewModel that has no inspector fields and no property bindings.
 * InitializeViewModel and Bind only defer to the base, so the view's sole job is to push
 * ShowNewEquipDone and LoadNewEquipDone commands into the model's streams, each with the model as
 * Sender.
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
public class GachaNewEquipAnimViewBase : ViewBase {
    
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
            return typeof(GachaNewEquipAnimViewModel);
        }
    }
    
    /// <summary>
    /// Returns null before a model is attached, and the Execute methods below then fail with
    /// NullReferenceException; a model of another type makes the cast throw InvalidCastException.
    /// </summary>
    public GachaNewEquipAnimViewModel GachaNewEquipAnim {
        get {
            return ((GachaNewEquipAnimViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    // Start IBindableView Implementation
    public override void Bind() {
        base.Bind();
    }
    #endregion

    #region Commands
    
    // Start ICommandBinder Implementation
    public virtual void ExecuteShowNewEquipDone() {
        this.GachaNewEquipAnim.ShowNewEquipDone.OnNext(new ShowNewEquipDoneCommand() {
            Sender = this.GachaNewEquipAnim});
    }
    
    /// <summary>
    /// Same pattern as ExecuteShowNewEquipDone: a new command object on each call, pushed through
    /// OnNext with the model as Sender.
    /// </summary>
    public virtual void ExecuteLoadNewEquipDone() {
        this.GachaNewEquipAnim.LoadNewEquipDone.OnNext(new LoadNewEquipDoneCommand() {
            Sender = this.GachaNewEquipAnim});
    }
    #endregion
}
