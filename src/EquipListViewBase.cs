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

public partial class EquipListViewBase : ViewBase {
    
    /// <summary>
    /// Seeds the view model's CurrentEquip in InitializeViewModel. Leave it empty to start with no
    /// current equip.
    /// </summary>
    [SerializeField, HideInInspector, UFGroup("View Model Properties")]
    public ViewBase _CurrentEquip;
    
    [SerializeField, HideInInspector, UFGroup("View Model Properties")]
    public ViewBase _CurrentCategory;
    
    [SerializeField, HideInInspector, UFGroup("View Model Properties")]
    public SortDirection _SortDirection;
    
    [SerializeField, HideInInspector, UFGroup("View Model Properties")]
    public RarityType _FilterRarity;
    
    [UFToggleGroup("UnLockEquipInList"), HideInInspector]
    public bool _BindUnLockEquipInList = true;
    
    [UFToggleGroup("LockEquipInList"), HideInInspector]
    public bool _BindLockEquipInList = true;
    
    [UFToggleGroup("ReloadPageEquipList"), HideInInspector]
    public bool _BindReloadPageEquipList = true;
    
    /// <summary>
    /// FormerlySerializedAs keeps inspector values saved under the older field name, so the rename
    /// does not reset this flag.
    /// </summary>
    [FormerlySerializedAs("_SortDirectiononlyWhenChanged"), UFGroup("SortDirection"), SerializeField, HideInInspector]
    protected bool _SortDirectionOnlyWhenChanged;
    
    [UFToggleGroup("SortDirection"), HideInInspector]
    public bool _BindSortDirection = true;
    
    [UFToggleGroup("ReloadPageEquipListDone"), HideInInspector]
    public bool _BindReloadPageEquipListDone = true;
    
    [FormerlySerializedAs("_CurrentEquiponlyWhenChanged"), UFGroup("CurrentEquip"), SerializeField, HideInInspector]
    protected bool _CurrentEquipOnlyWhenChanged;
    
    [UFToggleGroup("CurrentEquip"), HideInInspector]
    public bool _BindCurrentEquip = true;
    
    /// <summary>
    /// Parent transform under which a view is created for each category.
    /// </summary>
    [FormerlySerializedAs("_Categoriesparent"), UFGroup("Categories"), SerializeField, HideInInspector]
    protected Transform _CategoriesParent;
    
    /// <summary>
    /// Passed to BindToViewCollection together with the parent transform.
    /// </summary>
    [FormerlySerializedAs("_CategoriesviewFirst"), UFGroup("Categories"), SerializeField, HideInInspector]
    protected bool _CategoriesViewFirst;
    
    [UFToggleGroup("Categories"), HideInInspector]
    public bool _BindCategories = true;
    
    [FormerlySerializedAs("_FilterRarityonlyWhenChanged"), UFGroup("FilterRarity"), SerializeField, HideInInspector]
    protected bool _FilterRarityOnlyWhenChanged;
    
    [UFToggleGroup("FilterRarity"), HideInInspector]
    public bool _BindFilterRarity = true;
    
    [UFToggleGroup("ChangeSortDirectionEquipList"), HideInInspector]
    public bool _BindChangeSortDirectionEquipList = true;
    
    [FormerlySerializedAs("_CurrentCategoryonlyWhenChanged"), UFGroup("CurrentCategory"), SerializeField, HideInInspector]
    protected bool _CurrentCategoryOnlyWhenChanged;
    
    [UFToggleGroup("CurrentCategory"), HideInInspector]
    public bool _BindCurrentCategory = true;
    
    /// <summary>
    /// Equips is bound as a plain collection. Only EquipsOnAdd and EquipsOnRemove run, and no child
    /// views are created for its items.
    /// </summary>
    [UFToggleGroup("Equips"), HideInInspector]
    public bool _BindEquips = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(EquipListViewModel);
        }
    }
    
    /// <summary>
    /// Casts ViewModelObject, so it throws InvalidCastException if the bound view model is not an
    /// EquipListViewModel.
    /// </summary>
    public EquipListViewModel EquipList {
        get {
            return ((EquipListViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// Copies inspector values into the view model before Bind runs, so the first property
    /// callbacks see these values rather than the view model defaults.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((EquipListViewModel)(model));
        // A null view reference leaves CurrentEquip null. The "as" cast also gives null when the
        // fetched view model is not an EquipViewModel, rather than throwing.
        vm.CurrentEquip = ((_CurrentEquip == null) ? null : ViewService.FetchViewModel(_CurrentEquip) as EquipViewModel);
        // Same rule as CurrentEquip. An empty reference or a view model of the wrong type leaves
        // CurrentCategory null.
        vm.CurrentCategory = ((_CurrentCategory == null) ? null : ViewService.FetchViewModel(_CurrentCategory) as EquipCategoryViewModel);
        vm.SortDirection = _SortDirection;
        vm.FilterRarity = _FilterRarity;
    }
    
    // Then bindings
    
    /// <summary>
    /// Bind the view to the view model
    /// </summary>
    public override void Bind() {
        // The base binding runs first. Each block below is skipped when its _Bind toggle is off,
        // so its overridable callback never fires.
        base.Bind();
        if (_BindUnLockEquipInList) {
            ViewBindings.BindCommandExecuted(this, EquipList.UnLockEquipInList, UnLockEquipInListExecuted);
        }
        
        if (_BindLockEquipInList) {
            ViewBindings.BindCommandExecuted(this, EquipList.LockEquipInList, LockEquipInListExecuted);
        }
        
        if (_BindReloadPageEquipList) {
            ViewBindings.BindCommandExecuted(this, EquipList.ReloadPageEquipList, ReloadPageEquipListExecuted);
        }
        
        if (_BindSortDirection) {
            // The last argument is the OnlyWhenChanged flag from the inspector, passed through to
            // BindProperty.
            ViewBindings.BindProperty(this, EquipList.SortDirectionProperty, SortDirectionChanged, _SortDirectionOnlyWhenChanged);
        }
        
        if (_BindReloadPageEquipListDone) {
            ViewBindings.BindCommandExecuted(this, EquipList.ReloadPageEquipListDone, ReloadPageEquipListDoneExecuted);
        }
        
        if (_BindCurrentEquip) {
            ViewBindings.BindProperty(this, EquipList.CurrentEquipProperty, CurrentEquipChanged, _CurrentEquipOnlyWhenChanged);
        }
        
        if (_BindCategories) {
            // Creates a view for each category through CategoriesCreateView under
            // _CategoriesParent, then reports it to CategoriesAdded or CategoriesRemoved.
            ViewBindings.BindToViewCollection(
            	this, 
            	EquipList.Categories, 
            	CategoriesCreateView, 
            	CategoriesAdded, 
            	CategoriesRemoved, 
            	_CategoriesParent, 
            	_CategoriesViewFirst
            );
        }
        
        if (_BindFilterRarity) {
            ViewBindings.BindProperty(this, EquipList.FilterRarityProperty, FilterRarityChanged, _FilterRarityOnlyWhenChanged);
        }
        
        if (_BindChangeSortDirectionEquipList) {
            ViewBindings.BindCommandExecuted(this, EquipList.ChangeSortDirectionEquipList, ChangeSortDirectionEquipListExecuted);
        }
        
        if (_BindCurrentCategory) {
            ViewBindings.BindProperty(this, EquipList.CurrentCategoryProperty, CurrentCategoryChanged, _CurrentCategoryOnlyWhenChanged);
        }
        
        if (_BindEquips) {
            ViewBindings.BindCollection<EquipInHeroViewModel>(this, EquipList.Equips, EquipsOnAdd, EquipsOnRemove);
        }
        
    }
    
    /// <summary>
    /// Called when the UnLockEquipInList command is executed
    /// </summary>
    public virtual void UnLockEquipInListExecuted(UnLockEquipInListCommand command) {
    }
    
    /// <summary>
    /// Called when the LockEquipInList command is executed
    /// </summary>
    public virtual void LockEquipInListExecuted(LockEquipInListCommand command) {
    }
    
    /// <summary>
    /// Called when the ReloadPageEquipList command is executed
    /// </summary>
    public virtual void ReloadPageEquipListExecuted(ReloadPageEquipListCommand command) {
    }
    
    /// <summary>
    /// Called when the SortDirection property has been changed
    /// </summary>
    public virtual void SortDirectionChanged(SortDirection arg1) {
    }
    
    /// <summary>
    /// Called when the ReloadPageEquipListDone command is executed
    /// </summary>
    public virtual void ReloadPageEquipListDoneExecuted(ReloadPageEquipListDoneCommand command) {
    }
    
    /// <summary>
    /// Called when the CurrentEquip property has been changed
    /// </summary>
    public virtual void CurrentEquipChanged(EquipViewModel arg1) {
    }
    
    /// <summary>
    /// Used to create a view for EquipCategoryViewModel when items are added to the Categories collection
    /// </summary>
    public virtual ViewBase CategoriesCreateView (ViewModel viewModel) {
        // Override to choose a different view or prefab per category. The returned view is what
        // CategoriesAdded receives.
        return InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Callback used when a EquipCategoryViewModel has been added to the Categories collection
    /// </summary>
    public virtual void CategoriesAdded (ViewBase view) {
    }
    
    /// <summary>
    /// Callback used when a EquipCategoryViewModel has been removed from the Categories collection
    /// </summary>
    public virtual void CategoriesRemoved (ViewBase view) {
    }
    
    /// <summary>
    /// Called when the FilterRarity property has been changed
    /// </summary>
    public virtual void FilterRarityChanged(RarityType arg1) {
    }
    
    /// <summary>
    /// Called when the ChangeSortDirectionEquipList command is executed
    /// </summary>
    public virtual void ChangeSortDirectionEquipListExecuted(ChangeSortDirectionEquipListCommand command) {
    }
    
    /// <summary>
    /// Called when the CurrentCategory property has been changed
    /// </summary>
    public virtual void CurrentCategoryChanged(EquipCategoryViewModel arg1) {
    }
    
    /// <summary>
    /// Called when an item is added to the Equips collection
    /// </summary>
    public virtual void EquipsOnAdd(EquipInHeroViewModel arg1) {
    }
    
    /// <summary>
    /// Called when an item is removed from the Equips collection
    /// </summary>
    public virtual void EquipsOnRemove(EquipInHeroViewModel arg1) {
    }
    
    /// <summary>
    /// This will execute the ChangeSortDirectionEquipList command on EquipList
    /// </summary>
    public virtual void ExecuteChangeSortDirectionEquipList() {
        // Sends the command with no Argument, so Argument keeps its default SortDirection value.
        // Use the overload below to pass a direction.
        EquipList.ChangeSortDirectionEquipList.OnNext(new ChangeSortDirectionEquipListCommand(){Sender = EquipList});
    }
    
    /// <summary>
    /// This will execute the ReloadPageEquipList command on EquipList
    /// </summary>
    public virtual void ExecuteReloadPageEquipList() {
        EquipList.ReloadPageEquipList.OnNext(new ReloadPageEquipListCommand(){Sender = EquipList});
    }
    
    /// <summary>
    /// This will execute the UnLockEquipInList command on EquipList
    /// </summary>
    public virtual void ExecuteUnLockEquipInList() {
        EquipList.UnLockEquipInList.OnNext(new UnLockEquipInListCommand(){Sender = EquipList});
    }
    
    /// <summary>
    /// This will execute the ReloadPageEquipListDone command on EquipList
    /// </summary>
    public virtual void ExecuteReloadPageEquipListDone() {
        EquipList.ReloadPageEquipListDone.OnNext(new ReloadPageEquipListDoneCommand(){Sender = EquipList});
    }
    
    /// <summary>
    /// This will execute the LockEquipInList command on EquipList
    /// </summary>
    public virtual void ExecuteLockEquipInList() {
        // Sender is always the bound view model. Handlers get no specific item from this view
        // because Argument is left unset.
        EquipList.LockEquipInList.OnNext(new LockEquipInListCommand(){Sender = EquipList});
    }
    
    /// <summary>
    /// This will execute the ChangeSortDirectionEquipList command on EquipList
    /// </summary>
    public virtual void ExecuteChangeSortDirectionEquipList(SortDirection arg) {
        // Same command as the parameterless overload, but it carries the requested direction in
        // Argument.
        EquipList.ChangeSortDirectionEquipList.OnNext(new ChangeSortDirectionEquipListCommand(){Sender = EquipList, Argument = arg});
    }
}
