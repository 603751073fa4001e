/*
 * Gives the special-boss defeat screen a BattleLoseViewModel accessor and five command senders,
 * building on BattleEndStatusView. It adds no bindings of its own, so the inherited Bind and its
 * _Bind flags decide which handlers run. Each Execute method pushes a new command into the lose
 * model with Sender set to that model.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.Json;
using UnityEngine.Serialization;

public class BattleSpecialBossLoseViewBase : BattleEndStatusView {
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Declares the lose model type. The model must also be accepted by the
    /// BattleEndStatusViewModel cast used in the inherited Bind.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(BattleLoseViewModel);
        }
    }
    
    public BattleLoseViewModel BattleLose {
        get {
            return ((BattleLoseViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
    
    #region View Methods
    #endregion

    /// <summary>
    /// Builds a HandleBackCommand with Sender set and pushes it with OnNext. The remaining methods
    /// do the same for their own commands.
    /// </summary>
    public virtual void ExecuteHandleBack() {
        BattleLose.HandleBack.OnNext(new HandleBackCommand() {
            Sender = BattleLose ,
        });
    }
    
    public virtual void ExecuteHandleOpenGachaTop() {
        BattleLose.HandleOpenGachaTop.OnNext(new HandleOpenGachaTopCommand() {
            Sender = BattleLose ,
        });
    }
    
    public virtual void ExecuteHandleOpenHeroMenu() {
        BattleLose.HandleOpenHeroMenu.OnNext(new HandleOpenHeroMenuCommand() {
            Sender = BattleLose ,
        });
    }
    
    public virtual void ExecuteOpenPopUpHelpUserStrengthen() {
        BattleLose.OpenPopUpHelpUserStrengthen.OnNext(new OpenPopUpHelpUserStrengthenCommand() {
            Sender = BattleLose ,
        });
    }
    
    public virtual void ExecuteHandleContinue() {
        BattleLose.HandleContinue.OnNext(new HandleContinueCommand() {
            Sender = BattleLose ,
        });
    }
}
