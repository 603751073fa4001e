/*
 * Connects a level-up confirmation view model to Unity UI. When the view model is initialized,
 * inspector fields seed its BaseEquip and Gold. Bind then wires the two buttons to the yes and no
 * commands and routes property, collection and command changes to virtual hooks. Each binding sits
 * behind its own _Bind toggle, so turning one off in the inspector skips only that subscription.
 * The hooks are empty here for a derived view to override, and the Execute methods fire the same
 * commands from code.
 */
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using UnityEngine.Serialization;

public class EquipLevelUpConfirmViewBase : ViewBase {

    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
    }

    public override Type ViewModelType {
        get { return typeof(EquipLevelUpConfirmViewModel); }
    }

#pragma warning disable

    /// <summary>
    /// Explicit cast of ViewModelObject, so it must agree with ViewModelType above; a view model of
    /// another type throws InvalidCastException here.
    /// </summary>
    public EquipLevelUpConfirmViewModel EquipLevelUpConfirm {
        get { return ((EquipLevelUpConfirmViewModel)(ViewModelObject)); }
    }

#pragma warning restore

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _BaseEquip;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Gold;

    [UFGroup("EquipLevelUpConfirmNo")]
    [FormerlySerializedAs("_EquipLevelUpConfirmNobutton")]
    [SerializeField]
    [HideInInspector]
    protected Button _EquipLevelUpConfirmNoButton;

    /// <summary>
    /// Passed to BindProperty as its only-when-changed option for BaseEquip; _GoldOnlyWhenChanged
    /// below does the same for Gold.
    /// </summary>
    [UFGroup("BaseEquip")]
    [FormerlySerializedAs("_BaseEquiponlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _BaseEquipOnlyWhenChanged;

    [UFGroup("EquipLevelUpConfirmYes")]
    [FormerlySerializedAs("_EquipLevelUpConfirmYesbutton")]
    [SerializeField]
    [HideInInspector]
    protected Button _EquipLevelUpConfirmYesButton;

    [UFGroup("Gold")]
    [FormerlySerializedAs("_GoldonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _GoldOnlyWhenChanged;

    [UFToggleGroup("EquipLevelUpConfirmNo")]
    [HideInInspector]
    public bool _BindEquipLevelUpConfirmNo = true;

    [UFToggleGroup("BaseEquip")]
    [HideInInspector]
    public bool _BindBaseEquip = true;

    [UFToggleGroup("ReloadEquipLevelUpConfirm")]
    [HideInInspector]
    public bool _BindReloadEquipLevelUpConfirm = true;

    [UFToggleGroup("EquipLevelUpConfirmYes")]
    [HideInInspector]
    public bool _BindEquipLevelUpConfirmYes = true;

    [UFToggleGroup("MaterialEquips")]
    [HideInInspector]
    public bool _BindMaterialEquips = true;

    [UFToggleGroup("Gold")]
    [HideInInspector]
    public bool _BindGold = true;

    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vModel = ((EquipLevelUpConfirmViewModel)(model));
        // A missing or destroyed view reference compares equal to null under Unity's Object
        // equality and leaves BaseEquip null. Otherwise the view model that ViewService fetches
        // for that view is used, and the as cast also gives null when it is not an EquipViewModel.
        vModel.BaseEquip = ((this._BaseEquip == default(UnityEngine.Object))
                        ? default(EquipViewModel)
                        : (ViewService.FetchViewModel(this._BaseEquip) as EquipViewModel));
        vModel.Gold = _Gold;
    }
    public override void Bind(){
        // Base bindings run first. Each block below is skipped when its toggle is off; for
        // example, with _BindGold off, GoldChanged is never called.
        base.Bind();
        if ( this._BindEquipLevelUpConfirmNo ){
            this.BindButtonToCommand<EquipLevelUpConfirmNoCommand>(this._EquipLevelUpConfirmNoButton, EquipLevelUpConfirm.EquipLevelUpConfirmNo);
        }
        if ( this._BindBaseEquip ){
            this.BindProperty<EquipViewModel>(EquipLevelUpConfirm.BaseEquipProperty, BaseEquipChanged, this._BaseEquipOnlyWhenChanged);
        }
        if ( this._BindReloadEquipLevelUpConfirm ){
            // The reload command has no button here and is only observed, so
            // ReloadEquipLevelUpConfirmExecuted runs whenever the command is published, including
            // through ExecuteReloadEquipLevelUpConfirm.
            this.BindCommandExecuted<ReloadEquipLevelUpConfirmCommand>(EquipLevelUpConfirm.ReloadEquipLevelUpConfirm, ReloadEquipLevelUpConfirmExecuted);
        }
        if ( this._BindEquipLevelUpConfirmYes ){
            this.BindButtonToCommand<EquipLevelUpConfirmYesCommand>(this._EquipLevelUpConfirmYesButton, EquipLevelUpConfirm.EquipLevelUpConfirmYes);
        }
        if ( this._BindMaterialEquips ){
            // MaterialEquipsOnAdd and MaterialEquipsOnRemove receive each equip view model as it
            // enters or leaves the collection; this view creates no child views for them.
            this.BindCollection<EquipViewModel>(EquipLevelUpConfirm.MaterialEquips, MaterialEquipsOnAdd, MaterialEquipsOnRemove);
        }
        if ( this._BindGold ){
            this.BindProperty<System.Int32>(EquipLevelUpConfirm.GoldProperty, GoldChanged, this._GoldOnlyWhenChanged);
        }
    }
    public virtual void BaseEquipChanged(EquipViewModel arg1) {
    }
    public virtual void ReloadEquipLevelUpConfirmExecuted(ReloadEquipLevelUpConfirmCommand command) {
    }
    public virtual void MaterialEquipsOnAdd(EquipViewModel arg1) {
    }
    public virtual void MaterialEquipsOnRemove(EquipViewModel arg1) {
    }
    public virtual void GoldChanged(System.Int32 arg1) {
    }
    public virtual void ExecuteReloadEquipLevelUpConfirm() {
        // Publishes a new command, with this view's view model as Sender, on the same stream
        // BindCommandExecuted observes in Bind.
        EquipLevelUpConfirm.ReloadEquipLevelUpConfirm.OnNext( new ReloadEquipLevelUpConfirmCommand{
                                        Sender = EquipLevelUpConfirm,
                                    });
    }
    public virtual void ExecuteEquipLevelUpConfirmNo() {
        EquipLevelUpConfirm.EquipLevelUpConfirmNo.OnNext( new EquipLevelUpConfirmNoCommand{
                                        Sender = EquipLevelUpConfirm,
                                    });
    }
    public virtual void ExecuteEquipLevelUpConfirmYes() {
        EquipLevelUpConfirm.EquipLevelUpConfirmYes.OnNext( new EquipLevelUpConfirmYesCommand{
                                        Sender = EquipLevelUpConfirm,
                                    });
    }
}
