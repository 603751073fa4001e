/*
 * Declares the equipment list screen's observable state: the current equip and category, a sort
 * direction, a rarity filter, and collections of equips and categories. It also declares five
 * command signals, for sorting, reloading, reload completion, locking and unlocking. Bind must run
 * before any accessor, since it is the only place properties, collections and signals are created.
 * Each Execute method wraps a new command in its signal, and only the sort command carries a
 * value. FillCommands and FillProperties describe these members to the framework by name and type.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public  class EquipListViewModelBase : ViewModel
{
    public EquipListViewModelBase(string id) : base(id)
    {
    }

    /// <summary>
    /// Stays null until Bind; reading CurrentEquip earlier throws.
    /// </summary>
    P<EquipViewModel> _CurrentEquipProperty;

    P<EquipCategoryViewModel> _CurrentCategoryProperty;

    P<SortDirection> _SortDirectionProperty;

    P<RarityType> _FilterRarityProperty;

    ModelCollection<EquipInHeroViewModel> _Equips;

    ModelCollection<EquipCategoryViewModel> _Categories;

    Signal<ChangeSortDirectionEquipListCommand> _ChangeSortDirectionEquipList;

    Signal<ReloadPageEquipListCommand> _ReloadPageEquipList;

    Signal<UnLockEquipInListCommand> _UnLockEquipInList;

    Signal<ReloadPageEquipListDoneCommand> _ReloadPageEquipListDone;

    Signal<LockEquipInListCommand> _LockEquipInList;

    
    public virtual P<EquipViewModel> CurrentEquipProperty
    {
        get { return _CurrentEquipProperty; }
        set { _CurrentEquipProperty = value; }
    }

    
    public virtual P<EquipCategoryViewModel> CurrentCategoryProperty
    {
        get { return _CurrentCategoryProperty; }
        set { _CurrentCategoryProperty = value; }
    }

    
    public virtual P<SortDirection> SortDirectionProperty
    {
        get { return _SortDirectionProperty; }
        set { _SortDirectionProperty = value; }
    }

    
    public virtual P<RarityType> FilterRarityProperty
    {
        get { return _FilterRarityProperty; }
        set { _FilterRarityProperty = value; }
    }

    
    public virtual EquipViewModel CurrentEquip
    {
        get
        {
            return CurrentEquipProperty.Value;
        }
        set
        {
            CurrentEquipProperty.Value = value;
        }
    }
    
    public virtual EquipCategoryViewModel CurrentCategory
    {
        get
        {
            return CurrentCategoryProperty.Value;
        }
        set
        {
            CurrentCategoryProperty.Value = value;
        }
    }
    
    public virtual SortDirection SortDirection
    {
        get
        {
            return SortDirectionProperty.Value;
        }
        set
        {
            SortDirectionProperty.Value = value;
        }
    }
    
    public virtual RarityType FilterRarity
    {
        get
        {
            return FilterRarityProperty.Value;
        }
        set
        {
            FilterRarityProperty.Value = value;
        }
    }

    
    public virtual ModelCollection<EquipInHeroViewModel> Equips
    {
        get { return _Equips; }
        set { _Equips = value; }
    }

    
    public virtual ModelCollection<EquipCategoryViewModel> Categories
    {
        get { return _Categories; }
        set { _Categories = value; }
    }

    
    public virtual Signal<ChangeSortDirectionEquipListCommand> ChangeSortDirectionEquipList
    {
        get { return _ChangeSortDirectionEquipList; }
        set { _ChangeSortDirectionEquipList = value; }
    }

    
    public virtual Signal<ReloadPageEquipListCommand> ReloadPageEquipList
    {
        get { return _ReloadPageEquipList; }
        set { _ReloadPageEquipList = value; }
    }

    
    public virtual Signal<UnLockEquipInListCommand> UnLockEquipInList
    {
        get { return _UnLockEquipInList; }
        set { _UnLockEquipInList = value; }
    }

    
    public virtual Signal<ReloadPageEquipListDoneCommand> ReloadPageEquipListDone
    {
        get { return _ReloadPageEquipListDone; }
        set { _ReloadPageEquipListDone = value; }
    }

    
    public virtual Signal<LockEquipInListCommand> LockEquipInList
    {
        get { return _LockEquipInList; }
        set { _LockEquipInList = value; }
    }

    
    /// <summary>
    /// Signals are created first, then properties and collections. Unlike the level-up and rank-up
    /// bases, nothing here is computed, so no Reset step follows.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.ChangeSortDirectionEquipList = new Signal<ChangeSortDirectionEquipListCommand>(this);
        this.ReloadPageEquipList = new Signal<ReloadPageEquipListCommand>(this);
        this.UnLockEquipInList = new Signal<UnLockEquipInListCommand>(this);
        this.ReloadPageEquipListDone = new Signal<ReloadPageEquipListDoneCommand>(this);
        this.LockEquipInList = new Signal<LockEquipInListCommand>(this);
        _CurrentEquipProperty = new P<EquipViewModel>(this,"CurrentEquip");
        _CurrentCategoryProperty = new P<EquipCategoryViewModel>(this,"CurrentCategory");
        _SortDirectionProperty = new P<SortDirection>(this,"SortDirection");
        _FilterRarityProperty = new P<RarityType>(this,"FilterRarity");
        _Equips = new ModelCollection<EquipInHeroViewModel>(this, "Equips", null);
        _Categories = new ModelCollection<EquipCategoryViewModel>(this, "Categories", null);
    }
    
    
    /// <summary>
    /// The chosen direction travels in the command's Argument field, matching the SortDirection
    /// parameter type registered in FillCommands.
    /// </summary>
    public virtual void ExecuteChangeSortDirectionEquipList(SortDirection argument)
    {
        this.ChangeSortDirectionEquipList.OnNext(new ChangeSortDirectionEquipListCommand(){Argument = argument});
    }

    
    public virtual void ExecuteReloadPageEquipList()
    {
        this.ReloadPageEquipList.OnNext(new ReloadPageEquipListCommand());
    }

    
    /// <summary>
    /// The command carries no data, so any target equip has to come from the view model's own
    /// state.
    /// </summary>
    public virtual void ExecuteUnLockEquipInList()
    {
        this.UnLockEquipInList.OnNext(new UnLockEquipInListCommand());
    }

    
    public virtual void ExecuteReloadPageEquipListDone()
    {
        this.ReloadPageEquipListDone.OnNext(new ReloadPageEquipListDoneCommand());
    }

    
    public virtual void ExecuteLockEquipInList()
    {
        this.LockEquipInList.OnNext(new LockEquipInListCommand());
    }


    /// <summary>
    /// ParameterType records what each command carries: SortDirection for the sort command and void
    /// for the other four.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ChangeSortDirectionEquipList", this.ChangeSortDirectionEquipList){ParameterType = typeof (SortDirection)});
        list.Add(new ViewModelCommandInfo("ReloadPageEquipList", this.ReloadPageEquipList){ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("UnLockEquipInList", this.UnLockEquipInList){ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("ReloadPageEquipListDone", this.ReloadPageEquipListDone){ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("LockEquipInList", this.LockEquipInList){ParameterType = typeof (void)});
    }

    /// <summary>
    /// SortDirection and FilterRarity are the only entries setting the third flag, the one
    /// enum-typed values use. The two collections set the first two flags, and nothing sets the
    /// computed flag.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CurrentEquipProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentCategoryProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SortDirectionProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_FilterRarityProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_Equips, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_Categories, true, true, false, false));
    }
}
