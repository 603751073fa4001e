/*
 * Unity view base for the raid exchange screen. It mirrors two view-model collections,
 * ExchangePacks and DragonItems, as child views placed under parents chosen in the inspector.
 * Virtual hooks let a subclass create each child view and react when one is added or removed.
 * Execute methods push exchange, reload and random commands into the RaidExchangeViewModel's
 * signals, with that model as the sender. InitializeViewModel seeds nothing, because the view
 * holds no per-model values.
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
public class RaidExchangeViewBase : ViewBase {
    
    /// <summary>
    /// Parent transform for the views created for ExchangePacks; it is passed unchanged to
    /// BindToViewCollection.
    /// </summary>
    [SerializeField()]
    [FormerlySerializedAs("_ExchangePacksparent")]
    [HideInInspector()]
    [UFGroup("ExchangePacks")]
    protected Transform _ExchangePacksParent;
    
    /// <summary>
    /// Passed to BindToViewCollection as its view-first option for ExchangePacks.
    /// </summary>
    [SerializeField()]
    [FormerlySerializedAs("_ExchangePacksviewFirst")]
    [HideInInspector()]
    [UFGroup("ExchangePacks")]
    protected System.Boolean _ExchangePacksViewFirst = false;
    
    [SerializeField()]
    [FormerlySerializedAs("_DragonItemsparent")]
    [HideInInspector()]
    [UFGroup("DragonItems")]
    protected Transform _DragonItemsParent;
    
    [SerializeField()]
    [FormerlySerializedAs("_DragonItemsviewFirst")]
    [HideInInspector()]
    [UFGroup("DragonItems")]
    protected System.Boolean _DragonItemsViewFirst = false;
    
    [HideInInspector()]
    [UFToggleGroup("ExchangePacks")]
    public System.Boolean _BindExchangePacks = true;
    
    [HideInInspector()]
    [UFToggleGroup("DragonItems")]
    public System.Boolean _BindDragonItems = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(RaidExchangeViewModel);
        }
    }
    
    public RaidExchangeViewModel RaidExchange {
        get {
            return (RaidExchangeViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// Binds the view model to the current view.  This method is called by the view manager automatically.
    ///             If overriden, the base method must be called.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindExchangePacks) {
            // Each collection binding gets its own create, added and removed callbacks, so a
            // subclass can change pack entries without touching dragon item entries.
            this.BindToViewCollection(RaidExchange.ExchangePacks, ExchangePacksCreateView, ExchangePacksAdded, ExchangePacksRemoved, _ExchangePacksParent, _ExchangePacksViewFirst);
        }
        if (_BindDragonItems) {
            this.BindToViewCollection(RaidExchange.DragonItems, DragonItemsCreateView, DragonItemsAdded, DragonItemsRemoved, _DragonItemsParent, _DragonItemsViewFirst);
        }
    }
    
    /// <summary>
    /// By default, creation defers to InstantiateView for the given child view model; override this
    /// method to build the child view another way.
    /// </summary>
    public virtual ViewBase ExchangePacksCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void ExchangePacksAdded(ViewBase view) {
    }
    
    public virtual void ExchangePacksRemoved(ViewBase view) {
    }
    
    public virtual ViewBase DragonItemsCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void DragonItemsAdded(ViewBase view) {
    }
    
    public virtual void DragonItemsRemoved(ViewBase view) {
    }
    
    /// <summary>
    /// Publishes ExchangeRaidPack with no Argument. The overload below fills Argument with a
    /// specific pack view model, so handlers may receive either form.
    /// </summary>
    public virtual void ExecuteExchangeRaidPack() {
        RaidExchange.ExchangeRaidPack.OnNext(new ExchangeRaidPackCommand() {
                    Sender = RaidExchange});
    }
    
    public virtual void ExecuteReloadRaidExchange() {
        RaidExchange.ReloadRaidExchange.OnNext(new ReloadRaidExchangeCommand() {
                    Sender = RaidExchange});
    }
    
    public virtual void ExecuteRandomRaidExchange() {
        RaidExchange.RandomRaidExchange.OnNext(new RandomRaidExchangeCommand() {
                    Sender = RaidExchange});
    }
    
    /// <summary>
    /// Uses the same signal as the parameterless overload, but carries the chosen pack as the
    /// command's Argument.
    /// </summary>
    public virtual void ExecuteExchangeRaidPack(RaidExchangePackViewModel arg) {
        RaidExchange.ExchangeRaidPack.OnNext(new ExchangeRaidPackCommand() {
                    Sender = RaidExchange, Argument = arg});
    }
}
