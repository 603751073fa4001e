using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;

public partial class EquipSellViewBase : ViewBase {
    
    [SerializeField, HideInInspector, UFGroup("View Model Properties")]
    public SortDirection _SortDirection;
    
    /// <summary>
    /// Seeded into the view model as is. The shown code puts no range on this int.
    /// </summary>
    [SerializeField, HideInInspector, UFGroup("View Model Properties")]
    public int _SelectFlag;
    
    [SerializeField, HideInInspector, UFGroup("View Model Properties")]
    public EquipSelectCondition _SelectCondition;
    
    /// <summary>
    /// Clicking this button executes UnselectAllEquip through BindButtonToCommand when
    /// _BindUnselectAllEquip is on.
    /// </summary>
    [FormerlySerializedAs("_UnselectAllEquipbutton"), SerializeField, HideInInspector]
    [UFGroup("UnselectAllEquip")]
    protected UnityEngine.UI.Button _UnselectAllEquipButton;
    
    [UFToggleGroup("UnselectAllEquip"), HideInInspector]
    public bool _BindUnselectAllEquip = true;
    
    /// <summary>
    /// Parent transform under which a view is created for each selected equip.
    /// </summary>
    [FormerlySerializedAs("_SelectedEquipsparent"), SerializeField, HideInInspector]
    [UFGroup("SelectedEquips")]
    protected Transform _SelectedEquipsParent;
    
    [FormerlySerializedAs("_SelectedEquipsviewFirst"), SerializeField, HideInInspector]
    [UFGroup("SelectedEquips")]
    protected bool _SelectedEquipsViewFirst;
    
    [UFToggleGroup("SelectedEquips"), HideInInspector]
    public bool _BindSelectedEquips = true;
    
    [UFToggleGroup("ReloadEquipSellDone"), HideInInspector]
    public bool _BindReloadEquipSellDone = true;
    
    [FormerlySerializedAs("_SortDirectiononlyWhenChanged"), SerializeField, HideInInspector]
    [UFGroup("SortDirection")]
    protected bool _SortDirectionOnlyWhenChanged;
    
    [UFToggleGroup("SortDirection"), HideInInspector]
    public bool _BindSortDirection = true;
    
    /// <summary>
    /// Equips gets only add and remove callbacks and no child views. Selected items get views
    /// through SelectedEquips instead.
    /// </summary>
    [UFToggleGroup("Equips"), HideInInspector]
    public bool _BindEquips = true;
    
    [FormerlySerializedAs("_SelectFlagonlyWhenChanged"), SerializeField, HideInInspector]
    [UFGroup("SelectFlag")]
    protected bool _SelectFlagOnlyWhenChanged;
    
    [UFToggleGroup("SelectFlag"), HideInInspector]
    public bool _BindSelectFlag = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(EquipSellViewModel);
        }
    }
    
    /// <summary>
    /// Throws InvalidCastException if the bound view model is not an EquipSellViewModel.
    /// </summary>
    public EquipSellViewModel EquipSell {
        get {
            return ((EquipSellViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// Copies the three inspector values into the view model before Bind, so the first
    /// SortDirection and SelectFlag callbacks see them.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((EquipSellViewModel)(model));
		vm.SortDirection = _SortDirection;
		vm.SelectFlag = _SelectFlag;
		// SelectCondition is seeded but has no binding in Bind, so later changes to it raise no
		// callback in this view.
		vm.SelectCondition = _SelectCondition;
    }
    
    // Then bindings
    
    /// <summary>
    /// Bind the view to the view model
    /// </summary>
    public override void Bind() {
        // The base binding runs first. Each block is skipped when its _Bind toggle is off.
        base.Bind();
        if (_BindUnselectAllEquip) {
            // Wires the button click straight to the command, so no Execute method here is
            // involved.
            UGUIExtensions.BindButtonToCommand(this, _UnselectAllEquipButton, EquipSell.UnselectAllEquip);
        }
        
        if (_BindSelectedEquips) {
            // Each EquipViewModel added to SelectedEquips gets a view from
            // SelectedEquipsCreateView under _SelectedEquipsParent.
            ViewBindings.BindToViewCollection(
            	this, 
            	EquipSell.SelectedEquips, 
            	SelectedEquipsCreateView, 
            	SelectedEquipsAdded, 
            	SelectedEquipsRemoved, 
            	_SelectedEquipsParent, 
            	_SelectedEquipsViewFirst
            );
        }
        
        if (_BindReloadEquipSellDone) {
            ViewBindings.BindCommandExecuted(this, EquipSell.ReloadEquipSellDone, ReloadEquipSellDoneExecuted);
        }
        
        if (_BindSortDirection) {
            ViewBindings.BindProperty(this, EquipSell.SortDirectionProperty, SortDirectionChanged, _SortDirectionOnlyWhenChanged);
        }
        
        if (_BindEquips) {
            ViewBindings.BindCollection<EquipViewModel>(this, EquipSell.Equips, EquipsOnAdd, EquipsOnRemove);
        }
        
        if (_BindSelectFlag) {
            ViewBindings.BindProperty(this, EquipSell.SelectFlagProperty, SelectFlagChanged, _SelectFlagOnlyWhenChanged);
        }
        
    }
    
    /// <summary>
    /// Used to create a view for EquipViewModel when items are added to the SelectedEquips collection
    /// </summary>
    public virtual ViewBase SelectedEquipsCreateView (ViewModel viewModel) {
        // Override to pick a different view for a selected equip. The returned view is passed to
        // SelectedEquipsAdded.
        return InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Callback used when a EquipViewModel has been added to the SelectedEquips collection
    /// </summary>
    public virtual void SelectedEquipsAdded (ViewBase view) {
    }
    
    /// <summary>
    /// Callback used when a EquipViewModel has been removed from the SelectedEquips collection
    /// </summary>
    public virtual void SelectedEquipsRemoved (ViewBase view) {
    }
    
    /// <summary>
    /// Called when the ReloadEquipSellDone command is executed
    /// </summary>
    public virtual void ReloadEquipSellDoneExecuted(ReloadEquipSellDoneCommand command) {
    }
    
    /// <summary>
    /// Called when the SortDirection property has been changed
    /// </summary>
    public virtual void SortDirectionChanged(SortDirection arg1) {
    }
    
    /// <summary>
    /// Called when an item is added to the Equips collection
    /// </summary>
    public virtual void EquipsOnAdd(EquipViewModel arg1) {
    }
    
    /// <summary>
    /// Called when an item is removed from the Equips collection
    /// </summary>
    public virtual void EquipsOnRemove(EquipViewModel arg1) {
    }
    
    /// <summary>
    /// Called when the SelectFlag property has been changed
    /// </summary>
    public virtual void SelectFlagChanged(int arg1) {
    }
    
    /// <summary>
    /// This will execute the ReloadEquipSellDone command on EquipSell
    /// </summary>
    public virtual void ExecuteReloadEquipSellDone() {
        EquipSell.ReloadEquipSellDone.OnNext(new ReloadEquipSellDoneCommand(){Sender = EquipSell});
    }
    
    /// <summary>
    /// This will execute the UnselectAllEquip command on EquipSell
    /// </summary>
    public virtual void ExecuteUnselectAllEquip() {
        EquipSell.UnselectAllEquip.OnNext(new UnselectAllEquipCommand(){Sender = EquipSell});
    }
    
    /// <summary>
    /// This will execute the ReloadPageEquipSell command on EquipSell
    /// </summary>
    public virtual void ExecuteReloadPageEquipSell() {
        // Bind registers no callback for ReloadPageEquipSell, so this view only sends it.
        EquipSell.ReloadPageEquipSell.OnNext(new ReloadPageEquipSellCommand(){Sender = EquipSell});
    }
    
    /// <summary>
    /// This will execute the StartSellEquips command on EquipSell
    /// </summary>
    public virtual void ExecuteStartSellEquips() {
        // Sends StartSellEquips with no Argument, so handlers act on the view model's current
        // state.
        EquipSell.StartSellEquips.OnNext(new StartSellEquipsCommand(){Sender = EquipSell});
    }
    
    /// <summary>
    /// This will execute the AddEquipSlot command on EquipSell
    /// </summary>
    public virtual void ExecuteAddEquipSlot() {
        EquipSell.AddEquipSlot.OnNext(new AddEquipSlotCommand(){Sender = EquipSell});
    }
    
    /// <summary>
    /// This will execute the SelectEquipToSell command on EquipSell
    /// </summary>
    public virtual void ExecuteSelectEquipToSell() {
        // The parameterless overload leaves Argument null, so handlers receive no equip. Use the
        // overload taking an EquipViewModel to name one.
        EquipSell.SelectEquipToSell.OnNext(new SelectEquipToSellCommand(){Sender = EquipSell});
    }
    
    /// <summary>
    /// This will execute the DeSelectEquipToSell command on EquipSell
    /// </summary>
    public virtual void ExecuteDeSelectEquipToSell() {
        EquipSell.DeSelectEquipToSell.OnNext(new DeSelectEquipToSellCommand(){Sender = EquipSell});
    }
    
    /// <summary>
    /// This will execute the SelectEquipToSell command on EquipSell
    /// </summary>
    public virtual void ExecuteSelectEquipToSell(EquipViewModel arg) {
        // Carries the equip to select in Argument. Sender is always the bound view model.
        EquipSell.SelectEquipToSell.OnNext(new SelectEquipToSellCommand(){Sender = EquipSell, Argument = arg});
    }
    
    /// <summary>
    /// This will execute the DeSelectEquipToSell command on EquipSell
    /// </summary>
    public virtual void ExecuteDeSelectEquipToSell(EquipViewModel arg) {
        // Carries the equip to deselect in Argument. Compare the parameterless overload, which
        // leaves Argument null.
        EquipSell.DeSelectEquipToSell.OnNext(new DeSelectEquipToSellCommand(){Sender = EquipSell, Argument = arg});
    }
}
