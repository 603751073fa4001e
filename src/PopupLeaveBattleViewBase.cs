/*
 * Base view for the leave-battle confirmation popup. It gives typed access to
 * PopupLeaveBattleViewModel and one trigger, ExecuteOkLeave, which pushes an OkLeaveCommand with
 * this model as Sender. No properties are serialized or bound, so initialization and binding only
 * call the base.
 */
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;

public class PopupLeaveBattleViewBase : ViewBase {
    public override string DefaultIdentifier { 
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType { 
        get {
            return  typeof(PopupLeaveBattleViewModel);
        }
    }

    public PopupLeaveBattleViewModel PopupLeaveBattle { 
        get {
            // Direct cast of ViewModelObject, which relies on the attached model matching
            // ViewModelType.
            return ((PopupLeaveBattleViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }

    public override void Bind() {
        base.Bind();
    }

    #region Execute Commands
    public virtual void ExecuteOkLeave() {
        this.PopupLeaveBattle.OkLeave.OnNext(new OkLeaveCommand() {
                    Sender = this.PopupLeaveBattle});
    }
    #endregion
}
