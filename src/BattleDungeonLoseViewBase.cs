/*
 * Base view for the dungeon lose screen over a BattleLoseViewModel. Bind first runs the base
 * binding, then, for each of four command signals whose _Bind flag is set, registers an empty
 * virtual callback that a subclass can override to act after the command executes. The Execute
 * methods send commands in the other direction, each with the view model as Sender, on those
 * signals, where they can reach the registered callbacks.
 */
using UnityEngine;
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


public partial class BattleDungeonLoseViewBase : BattleEndStatusView {

    /// <summary>
    /// Hidden serialized flags that default to true and are read only in Bind. Setting one to false
    /// before binding means no callback is registered for that command.
    /// </summary>
    [UFToggleGroup("HandleBack")]
    [HideInInspector()]
    public bool _BindHandleBack = true;

    [UFToggleGroup("HandleContinue")]
    [HideInInspector()]
    public bool _BindHandleContinue = true;

    [UFToggleGroup("HandleOpenGachaTop")]
    [HideInInspector()]
    public bool _BindHandleOpenGachaTop = true;

    [UFToggleGroup("HandleOpenHeroMenu")]
    [HideInInspector()]
    public bool _BindHandleOpenHeroMenu = true;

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

    public BattleLoseViewModel BattleLose {
        get {
            return (BattleLoseViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }

    /// <summary>
    /// Flags are checked independently, so with all four true the callbacks are registered in the
    /// order back, continue, Gacha top, hero menu.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindHandleBack) {
            ViewBindings.BindCommandExecuted(this, BattleLose.HandleBack, HandleBackExecuted);
        }
        if (_BindHandleContinue) {
            ViewBindings.BindCommandExecuted(this, BattleLose.HandleContinue, HandleContinueExecuted);
        }
        if (_BindHandleOpenGachaTop) {
            ViewBindings.BindCommandExecuted(this, BattleLose.HandleOpenGachaTop, HandleOpenGachaTopExecuted);
        }
        if (_BindHandleOpenHeroMenu) {
            ViewBindings.BindCommandExecuted(this, BattleLose.HandleOpenHeroMenu, HandleOpenHeroMenuExecuted);
        }
    }

    /// <summary>
    /// Empty unless a subclass overrides it to respond to the executed command.
    /// </summary>
    public virtual void HandleBackExecuted(HandleBackCommand command) {
    }

    public virtual void HandleContinueExecuted(HandleContinueCommand command) {
    }

    public virtual void HandleOpenGachaTopExecuted(HandleOpenGachaTopCommand command) {
    }

    public virtual void HandleOpenHeroMenuExecuted(HandleOpenHeroMenuCommand command) {
    }

    /// <summary>
    /// Sets the command's Sender from BattleLose, which casts the bound view model.
    /// </summary>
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

    /// <summary>
    /// This view has no bind flag or callback for OpenPopUpHelpUserStrengthen, so publishing it
    /// reaches only listeners registered elsewhere.
    /// </summary>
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
