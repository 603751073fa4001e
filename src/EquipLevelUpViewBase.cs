/*
 * Drives an equipment level-up screen. Inspector references and the DataFlag value seed the view
 * model's MaterialBag, BaseEquip and DataFlag, and Bind subscribes to its properties, the
 * MaterialEquips collection and the StartLevelUpEquip command. Each subscription sits behind a
 * _Bind toggle, and two toggles each guard two bindings. _BindMaterialEquips both reports
 * collection items and builds a child view for each item. _BindStartLevelUpEquip both wires the
 * button and observes the command. The hooks are empty virtual methods for a derived view, and the
 * Execute methods publish commands from code.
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

public class EquipLevelUpViewBase : ViewBase {

    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
    }

    public override Type ViewModelType {
        get { return typeof(EquipLevelUpViewModel); }
    }

#pragma warning disable

    public EquipLevelUpViewModel EquipLevelUp {
        get { return ((EquipLevelUpViewModel)(ViewModelObject)); }
    }

#pragma warning restore

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _MaterialBag;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _BaseEquip;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _DataFlag;

    [UFGroup("MaterialBag")]
    [FormerlySerializedAs("_MaterialBagonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _MaterialBagOnlyWhenChanged;

    [UFGroup("NextTotalExp")]
    [FormerlySerializedAs("_NextTotalExponlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _NextTotalExpOnlyWhenChanged;

    [UFGroup("BaseEquip")]
    [FormerlySerializedAs("_BaseEquiponlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _BaseEquipOnlyWhenChanged;

    [UFGroup("StartLevelUpEquip")]
    [FormerlySerializedAs("_StartLevelUpEquipbutton")]
    [SerializeField]
    [HideInInspector]
    protected Button _StartLevelUpEquipButton;

    [UFGroup("RequireGold")]
    [FormerlySerializedAs("_RequireGoldonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _RequireGoldOnlyWhenChanged;

    [UFGroup("MaterialEquips")]
    [FormerlySerializedAs("_MaterialEquipsviewFirst")]
    [SerializeField]
    [HideInInspector]
    protected bool _MaterialEquipsViewFirst;

    [UFGroup("DataFlag")]
    [FormerlySerializedAs("_DataFlagonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _DataFlagOnlyWhenChanged;

    [UFGroup("MaterialEquips")]
    [FormerlySerializedAs("_MaterialEquipsparent")]
    [SerializeField]
    [HideInInspector]
    protected Transform _MaterialEquipsParent;

    [UFToggleGroup("MaterialBag")]
    [HideInInspector]
    public bool _BindMaterialBag = true;

    [UFToggleGroup("NextTotalExp")]
    [HideInInspector]
    public bool _BindNextTotalExp = true;

    [UFToggleGroup("BaseEquip")]
    [HideInInspector]
    public bool _BindBaseEquip = true;

    [UFToggleGroup("MaterialEquips")]
    [HideInInspector]
    public bool _BindMaterialEquips = true;

    [UFToggleGroup("StartLevelUpEquip")]
    [HideInInspector]
    public bool _BindStartLevelUpEquip = true;

    [UFToggleGroup("RequireGold")]
    [HideInInspector]
    public bool _BindRequireGold = true;

    [UFToggleGroup("DataFlag")]
    [HideInInspector]
    public bool _BindDataFlag = true;

    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vModel = ((EquipLevelUpViewModel)(model));
        // MaterialBag follows the same null rule as BaseEquip below. A null or destroyed view
        // reference gives null, and a fetched view model that is not a BagOfEquipViewModel also
        // becomes null through as.
        vModel.MaterialBag = ((this._MaterialBag == default(UnityEngine.Object))
                        ? default(BagOfEquipViewModel)
                        : (ViewService.FetchViewModel(this._MaterialBag) as BagOfEquipViewModel));
        vModel.BaseEquip = ((this._BaseEquip == default(UnityEngine.Object))
                        ? default(EquipViewModel)
                        : (ViewService.FetchViewModel(this._BaseEquip) as EquipViewModel));
        // DataFlag is copied as a plain int from the inspector, with no view lookup.
        vModel.DataFlag = _DataFlag;
    }
    public override void Bind(){
        base.Bind();
        if ( this._BindMaterialBag ){
            this.BindProperty<BagOfEquipViewModel>(EquipLevelUp.MaterialBagProperty, MaterialBagChanged, this._MaterialBagOnlyWhenChanged);
        }
        if ( this._BindNextTotalExp ){
            // NextTotalExp and RequireGold get no inspector seed in InitializeViewModel; they are
            // only observed here.
            this.BindProperty<System.Int32>(EquipLevelUp.NextTotalExpProperty, NextTotalExpChanged, this._NextTotalExpOnlyWhenChanged);
        }
        if ( this._BindBaseEquip ){
            this.BindProperty<EquipViewModel>(EquipLevelUp.BaseEquipProperty, BaseEquipChanged, this._BaseEquipOnlyWhenChanged);
        }
        if ( this._BindMaterialEquips ){
            // Item-level notifications only. The same toggle also enables the view-creating
            // binding further down, so turning it off removes both.
            this.BindCollection<EquipViewModel>(EquipLevelUp.MaterialEquips, MaterialEquipsOnAdd, MaterialEquipsOnRemove);
        }
        if ( this._BindStartLevelUpEquip ){
            this.BindButtonToCommand<StartLevelUpEquipCommand>(this._StartLevelUpEquipButton, EquipLevelUp.StartLevelUpEquip);
        }
        if ( this._BindRequireGold ){
            this.BindProperty<System.Int32>(EquipLevelUp.RequireGoldProperty, RequireGoldChanged, this._RequireGoldOnlyWhenChanged);
        }
        if ( this._BindMaterialEquips ){
            // For each item, MaterialEquipsCreateView builds the child view, with
            // _MaterialEquipsParent passed as its parent transform. MaterialEquipsAdded or
            // MaterialEquipsRemoved then receives that view. _MaterialEquipsViewFirst is passed as
            // the binding's view-first option.
            this.BindToViewCollection<EquipViewModel>(EquipLevelUp.MaterialEquips, MaterialEquipsCreateView, MaterialEquipsAdded, MaterialEquipsRemoved, _MaterialEquipsParent, _MaterialEquipsViewFirst);
        }
        if ( this._BindDataFlag ){
            this.BindProperty<System.Int32>(EquipLevelUp.DataFlagProperty, DataFlagChanged, this._DataFlagOnlyWhenChanged);
        }
        if ( this._BindStartLevelUpEquip ){
            // Observes the same command the button above publishes, so either a click or
            // ExecuteStartLevelUpEquip reaches StartLevelUpEquipExecuted while the toggle is on.
            this.BindCommandExecuted<StartLevelUpEquipCommand>(EquipLevelUp.StartLevelUpEquip, StartLevelUpEquipExecuted);
        }
    }
    public virtual void MaterialBagChanged(BagOfEquipViewModel arg1) {
    }
    public virtual void NextTotalExpChanged(System.Int32 arg1) {
    }
    public virtual void BaseEquipChanged(EquipViewModel arg1) {
    }
    public virtual void MaterialEquipsOnAdd(EquipViewModel arg1) {
    }
    public virtual void MaterialEquipsOnRemove(EquipViewModel arg1) {
    }
    public virtual void RequireGoldChanged(System.Int32 arg1) {
    }
    /// <summary>
    /// Default factory used by BindToViewCollection for each material equip; a derived view
    /// overrides it to build the child view differently.
    /// </summary>
    public virtual ViewBase MaterialEquipsCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    public virtual void MaterialEquipsAdded(ViewBase view) {
    }
    public virtual void MaterialEquipsRemoved(ViewBase view) {
    }
    public virtual void DataFlagChanged(System.Int32 arg1) {
    }
    public virtual void StartLevelUpEquipExecuted(StartLevelUpEquipCommand command) {
    }
    public virtual void ExecuteStartLevelUpEquip() {
        // Sets Sender to this view's view model before publishing on the command stream.
        EquipLevelUp.StartLevelUpEquip.OnNext( new StartLevelUpEquipCommand{
                                        Sender = EquipLevelUp,
                                    });
    }
    /// <summary>
    /// ReloadPageLevelUpEquip has no button, toggle or executed hook in this view; this method is
    /// the only place this class issues it.
    /// </summary>
    public virtual void ExecuteReloadPageLevelUpEquip() {
        EquipLevelUp.ReloadPageLevelUpEquip.OnNext( new ReloadPageLevelUpEquipCommand{
                                        Sender = EquipLevelUp,
                                    });
    }
}
