/*
 * Connects a BattleTypeManagerViewModel to this view. Bind links the CreateBattleTypeView command
 * to an empty overridable handler, gated by a single inspector flag. Three methods send commands
 * back into the model: CreateBattleTypeView with or without a BattleViewModel argument, and
 * CreateBattleType. Nothing here binds the CreateBattleType command.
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

public class BattleTypeManagerViewBase : ViewBase {
    
    /// <summary>
    /// Defaults to true. When it is cleared, CreateBattleTypeViewExecuted never runs.
    /// </summary>
    [UFToggleGroup("CreateBattleTypeView")]
    [HideInInspector]
    public bool _BindCreateBattleTypeView = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(BattleTypeManagerViewModel);
        }
    }
    
    public BattleTypeManagerViewModel BattleTypeManager {
        get {
            return ((BattleTypeManagerViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindCreateBattleTypeView) {
            this.BindCommandExecuted<CreateBattleTypeViewCommand>(BattleTypeManager.CreateBattleTypeView, CreateBattleTypeViewExecuted);
        }
    }
    
    #region View Methods
    
    /// <summary>
    /// Empty by default. It receives each CreateBattleTypeView command, including those sent by
    /// either ExecuteCreateBattleTypeView overload.
    /// </summary>
    public virtual void CreateBattleTypeViewExecuted(CreateBattleTypeViewCommand command) {
    }
    #endregion

    public virtual void ExecuteCreateBattleTypeView() {
        BattleTypeManager.CreateBattleTypeView.OnNext(new CreateBattleTypeViewCommand() {
            Sender = BattleTypeManager ,
        });
    }
    
    /// <summary>
    /// Sends CreateBattleType with the manager model as Sender. No handler in this class is bound
    /// to it.
    /// </summary>
    public virtual void ExecuteCreateBattleType() {
        BattleTypeManager.CreateBattleType.OnNext(new CreateBattleTypeCommand() {
            Sender = BattleTypeManager ,
        });
    }
    
    /// <summary>
    /// Same as the parameterless overload, but the BattleViewModel travels as the command's
    /// Argument. The other overload leaves Argument at its default.
    /// </summary>
    public virtual void ExecuteCreateBattleTypeView(BattleViewModel arg) {
        BattleTypeManager.CreateBattleTypeView.OnNext(new CreateBattleTypeViewCommand() {
            Sender = BattleTypeManager ,            Argument = arg,
        });
    }
}
