/*
 * Base view for the battle pause popup. It gives typed access to PopupPauseBattleViewModel and
 * three triggers: OK quit, continue and cancel. Each trigger sends a fresh command, with this
 * model as Sender, into the model's matching command stream. With no serialized or bound
 * properties, initialization and binding only call the base.
 */
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;

public class PopupPauseBattleBase : ViewBase {
    public override string DefaultIdentifier { 
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType { 
        get {
            return  typeof(PopupPauseBattleViewModel);
        }
    }

    public PopupPauseBattleViewModel PopupPauseBattle { 
        get {
            // Direct cast of ViewModelObject, which relies on the attached model matching
            // ViewModelType.
            return ((PopupPauseBattleViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }

    public override void Bind() {
        base.Bind();
    }

    #region Execute Commands
    /// <summary>
    /// Each call creates its own command object, so repeated calls send repeated commands to
    /// subscribers.
    /// </summary>
    public virtual void ExecuteOkQuit() {
        this.PopupPauseBattle.OkQuit.OnNext(new OkQuitCommand() {
                    Sender = this.PopupPauseBattle});
    }
    
    public virtual void ExecuteContinueQuit() {
        this.PopupPauseBattle.ContinueQuit.OnNext(new ContinueQuitCommand() {
                    Sender = this.PopupPauseBattle});
    }
    
    public virtual void ExecuteCancelQuit() {
        this.PopupPauseBattle.CancelQuit.OnNext(new CancelQuitCommand() {
                    Sender = this.PopupPauseBattle});
    }
    #endregion
}
