/*
 * Base view for a popup offering to continue a battle. It gives typed access to
 * PopupContinueBattleViewModel and two triggers, cancel and OK. Each trigger pushes a new command,
 * with this model as Sender, into the matching command stream. Nothing is serialized or bound, so
 * initialization and binding only call the base.
 */
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;

public class PopupContinueBattleViewBase : ViewBase {
    public override string DefaultIdentifier { 
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType { 
        get {
            return  typeof(PopupContinueBattleViewModel);
        }
    }

    public PopupContinueBattleViewModel PopupContinueBattle { 
        get {
            // Direct cast of ViewModelObject, which relies on the attached model matching
            // ViewModelType.
            return ((PopupContinueBattleViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }

    public override void Bind() {
        base.Bind();
    }

    #region Execute Commands
    public virtual void ExecuteCancelContinue() {
        this.PopupContinueBattle.CancelContinue.OnNext(new CancelContinueCommand() {
                    Sender = this.PopupContinueBattle});
    }
    
    /// <summary>
    /// Builds a fresh command on every call, as the cancel trigger does.
    /// </summary>
    public virtual void ExecuteOkContinue() {
        this.PopupContinueBattle.OkContinue.OnNext(new OkContinueCommand() {
                    Sender = this.PopupContinueBattle});
    }
    #endregion
}
