/*
 * Unity view base for one raid exchange pack entry. It seeds a RaidExchangePackViewModel with a
 * pack record and with an equipment view model taken from a linked view. It also ties a UI button
 * to the pack's exchange command and forwards Pack and Equip changes to overridable hooks. The
 * Execute methods let code or UI events push commands into the model's signals, with this view's
 * model as the sender.
 */
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
#pragma warning disable 67
#pragma warning disable 219
public class RaidExchangePackViewBase : ViewBase {
    
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public MasterRaidExchange _Pack;
    
    /// <summary>
    /// This field holds a view rather than a model; InitializeViewModel resolves it to its view
    /// model through ViewService.
    /// </summary>
    [SerializeField()]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public ViewBase _Equip;
    
    [UFGroup("ExchangeThisPack")]
    [SerializeField()]
    [HideInInspector()]
    [FormerlySerializedAs("_ExchangeThisPackbutton")]
    protected Button _ExchangeThisPackButton;
    
    /// <summary>
    /// Passed to BindProperty as the only-when-changed option for Pack; the old lowercase name is
    /// kept through FormerlySerializedAs.
    /// </summary>
    [SerializeField()]
    [FormerlySerializedAs("_PackonlyWhenChanged")]
    [HideInInspector()]
    [UFGroup("Pack")]
    protected System.Boolean _PackOnlyWhenChanged = false;
    
    [SerializeField()]
    [UFGroup("Equip")]
    [FormerlySerializedAs("_EquiponlyWhenChanged")]
    [HideInInspector()]
    protected System.Boolean _EquipOnlyWhenChanged = false;
    
    [HideInInspector()]
    [UFToggleGroup("ExchangeThisPack")]
    public System.Boolean _BindExchangeThisPack = true;
    
    [HideInInspector()]
    [UFToggleGroup("Pack")]
    public System.Boolean _BindPack = true;
    
    [HideInInspector()]
    [UFToggleGroup("Equip")]
    public System.Boolean _BindEquip = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(RaidExchangePackViewModel);
        }
    }
    
    public RaidExchangePackViewModel RaidExchangePack {
        get {
            return (RaidExchangePackViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var casted = (RaidExchangePackViewModel)model;
        casted.Pack = this._Pack;
        // A null _Equip leaves Equip null. An _Equip whose view model is not a
        // MasterEquipViewModel also yields null, because the as-cast returns null instead of
        // throwing.
        casted.Equip = (_Equip == null) ? null : ViewService.FetchViewModel(_Equip) as MasterEquipViewModel;
    }
    
    /// <summary>
    /// Binds the view model to the current view.  This method is called by the view manager automatically.
    ///             If overriden, the base method must be called.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindExchangeThisPack) {
            // The button feeds the model's ExchangeThisPack signal, which is the same signal
            // ExecuteExchangeThisPack publishes to.
            this.BindButtonToCommand(_ExchangeThisPackButton, RaidExchangePack.ExchangeThisPack);
        }
        if (_BindPack) {
            this.BindProperty(RaidExchangePack.PackProperty, PackChanged, _PackOnlyWhenChanged);
        }
        if (_BindEquip) {
            this.BindProperty(RaidExchangePack.EquipProperty, EquipChanged, _EquipOnlyWhenChanged);
        }
    }
    
    public virtual void PackChanged(MasterRaidExchange arg1) {
    }
    
    public virtual void EquipChanged(MasterEquipViewModel arg1) {
    }
    
    /// <summary>
    /// Nothing in Bind ties this method to a binding, so it runs only when called explicitly; it
    /// sets Sender to this view's model.
    /// </summary>
    public virtual void ExecuteReloadRaidExchangePack() {
        RaidExchangePack.ReloadRaidExchangePack.OnNext(new ReloadRaidExchangePackCommand() {
                    Sender = RaidExchangePack});
    }
    
    public virtual void ExecuteExchangeThisPack() {
        RaidExchangePack.ExchangeThisPack.OnNext(new ExchangeThisPackCommand() {
                    Sender = RaidExchangePack});
    }
}
