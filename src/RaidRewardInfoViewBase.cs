/*
 * Base view for raid reward info. It binds the view model's EquipItems and MiscItems collections
 * to child views, each under its own parent transform. By default each item view is instantiated
 * from its view model, and the added and removed hooks are empty for subclasses to override.
 * ExecuteReloadRaidRewardInfo pushes a reload command onto the view model's command stream.
 */
using System;



using UnityEngine;
using UnityEngine.Serialization;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;

using uFrame.Kernel;

using UnityEngine.UI;
using UniRx;

public class RaidRewardInfoViewBase : uFrame.MVVM.Views.ViewBase
{
    
    /// <summary>
    /// FormerlySerializedAs keeps values saved under the older field name, so existing scenes still
    /// load this parent.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_EquipItemsparent")]
    [HideInInspector]
    [UFGroup("EquipItems")]
    protected UnityEngine.Transform _EquipItemsParent;
    
    /// <summary>
    /// Passed unchanged as the viewFirst flag of the equip collection binding.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_EquipItemsviewFirst")]
    [HideInInspector]
    [UFGroup("EquipItems")]
    protected  bool _EquipItemsViewFirst;
    
    [SerializeField]
    [FormerlySerializedAs("_MiscItemsparent")]
    [HideInInspector]
    [UFGroup("MiscItems")]
    protected UnityEngine.Transform _MiscItemsParent;
    
    [SerializeField]
    [FormerlySerializedAs("_MiscItemsviewFirst")]
    [HideInInspector]
    [UFGroup("MiscItems")]
    protected  bool _MiscItemsViewFirst;
    
    /// <summary>
    /// Clearing this toggle makes Bind skip the equip collection, so no equip item views are
    /// created at all.
    /// </summary>
    [UFToggleGroup("EquipItems")]
    [HideInInspector]
    public bool _BindEquipItems = true;
    
    [UFToggleGroup("MiscItems")]
    [HideInInspector]
    public bool _BindMiscItems = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(RaidRewardInfoViewModel);
        }
    }
    
    public RaidRewardInfoViewModel RaidRewardInfo {
        get {
            // A direct cast, so binding a view model of another type throws InvalidCastException.
            return (RaidRewardInfoViewModel)(ViewModelObject);
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// Binds the ViewModel
    /// </summary>
    public override void Bind() {
        // The base binding runs first, then each enabled collection is bound to its create, added
        // and removed hooks.
        base.Bind();
        if (_BindEquipItems) {
            this.BindToViewCollection(this.RaidRewardInfo.EquipItems, EquipItemsCreateView, EquipItemsAdded, EquipItemsRemoved, this._EquipItemsParent, this._EquipItemsViewFirst);
        }
        if (_BindMiscItems) {
            this.BindToViewCollection(this.RaidRewardInfo.MiscItems, MiscItemsCreateView, MiscItemsAdded, MiscItemsRemoved, this._MiscItemsParent, this._MiscItemsViewFirst);
        }
    }


    public virtual uFrame.MVVM.Views.ViewBase EquipItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel){
        return this.InstantiateView(viewModel);
    }
    public virtual void EquipItemsAdded(uFrame.MVVM.Views.ViewBase view){
    }
    public virtual void EquipItemsRemoved(uFrame.MVVM.Views.ViewBase view){
    }

    public virtual uFrame.MVVM.Views.ViewBase MiscItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel){
        return this.InstantiateView(viewModel);
    }
    public virtual void MiscItemsAdded(uFrame.MVVM.Views.ViewBase view){
    }
    public virtual void MiscItemsRemoved(uFrame.MVVM.Views.ViewBase view){
    }

    
    public virtual void ExecuteReloadRaidRewardInfo() {
        // Sender is the bound view model, so the handler knows which instance asked for the
        // reload.
        this.RaidRewardInfo.ReloadRaidRewardInfo.OnNext(new ReloadRaidRewardInfoCommand(){ Sender = this.RaidRewardInfo } );
    }
}
