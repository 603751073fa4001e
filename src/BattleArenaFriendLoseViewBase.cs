/*
 * Base view for an arena lose screen (friend variant) that turns UI actions into commands on a
 * BattleLoseViewModel. Each Execute method builds a new command, sets its Sender to the current
 * view model and publishes it with OnNext on the matching signal. This class registers no command
 * callbacks of its own; Bind only defers to BattleEndStatusView. The methods therefore need a view
 * model attached first, or reading BattleLose gives null and the signal access throws.
 */
using UnityEngine;
using System;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


public partial class BattleArenaFriendLoseViewBase : BattleEndStatusView {
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof (BattleLoseViewModel);
        }
    }
    
    /// <summary>
    /// Casts ViewModelObject again on every read, so a bound view model of another type throws
    /// InvalidCastException here.
    /// </summary>
    public BattleLoseViewModel BattleLose {
        get {
            return (BattleLoseViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
    
    public virtual void ExecuteHandleBack() {
        BattleLose.HandleBack.OnNext(new HandleBackCommand() {
            Sender = BattleLose
        });
    }
    
    public virtual void ExecuteHandleOpenGachaTop() {
        BattleLose.HandleOpenGachaTop.OnNext(new HandleOpenGachaTopCommand() {
            Sender = BattleLose
        });
    }
    
    public virtual void ExecuteHandleOpenHeroMenu() {
        BattleLose.HandleOpenHeroMenu.OnNext(new HandleOpenHeroMenuCommand() {
            Sender = BattleLose
        });
    }
    
    public virtual void ExecuteOpenPopUpHelpUserStrengthen() {
        BattleLose.OpenPopUpHelpUserStrengthen.OnNext(new OpenPopUpHelpUserStrengthenCommand() {
            Sender = BattleLose
        });
    }
    
    public virtual void ExecuteHandleContinue() {
        BattleLose.HandleContinue.OnNext(new HandleContinueCommand() {
            Sender = BattleLose
        });
    }
}
