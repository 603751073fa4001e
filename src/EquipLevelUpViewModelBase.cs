/*
 * Holds the level-up screen's observable state: a base equip, a material bag, the chosen material
 * equips, an integer DataFlag, and two computed values, required gold and next total exp. Bind is
 * the only place properties, the collection and signals are created, so no accessor works before
 * Bind runs. Both computed values list only DataFlagProperty as a dependent, so they recalculate
 * when DataFlag changes, not when the materials or the base equip change. Subclasses supply the
 * math by overriding the Compute methods, and the Execute methods publish commands on their
 * signals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public  class EquipLevelUpViewModelBase : ViewModel
{
    
    /// <summary>
    /// Holds the subscription returned by ToComputed, so ResetRequireGold can dispose the old one
    /// before wiring a new one.
    /// </summary>
    IDisposable _RequireGoldDisposable;
    
    IDisposable _NextTotalExpDisposable;

    public EquipLevelUpViewModelBase(string id) : base(id)
    {
    }

    /// <summary>
    /// Backing fields stay null until Bind, so the typed wrappers below throw
    /// NullReferenceException if used earlier.
    /// </summary>
    P<Int32> _RequireGoldProperty;

    P<Int32> _NextTotalExpProperty;

    P<BagOfEquipViewModel> _MaterialBagProperty;

    P<EquipViewModel> _BaseEquipProperty;

    P<Int32> _DataFlagProperty;

    ModelCollection<EquipViewModel> _MaterialEquips;

    Signal<StartLevelUpEquipCommand> _StartLevelUpEquip;

    Signal<ReloadPageLevelUpEquipCommand> _ReloadPageLevelUpEquip;
    
    
    

    
    public virtual P<Int32> RequireGoldProperty
    {
        get { return _RequireGoldProperty; }
        set { _RequireGoldProperty = value; }
    }

    
    public virtual P<Int32> NextTotalExpProperty
    {
        get { return _NextTotalExpProperty; }
        set { _NextTotalExpProperty = value; }
    }

    
    public virtual P<BagOfEquipViewModel> MaterialBagProperty
    {
        get { return _MaterialBagProperty; }
        set { _MaterialBagProperty = value; }
    }

    
    public virtual P<EquipViewModel> BaseEquipProperty
    {
        get { return _BaseEquipProperty; }
        set { _BaseEquipProperty = value; }
    }

    
    public virtual P<Int32> DataFlagProperty
    {
        get { return _DataFlagProperty; }
        set { _DataFlagProperty = value; }
    }

    
    /// <summary>
    /// Reads and writes the underlying property's Value; the computed setup may overwrite anything
    /// assigned here.
    /// </summary>
    public virtual Int32 RequireGold
    {
        get
        {
            return RequireGoldProperty.Value;
        }
        set
        {
            RequireGoldProperty.Value = value;
        }
    }
    
    public virtual Int32 NextTotalExp
    {
        get
        {
            return NextTotalExpProperty.Value;
        }
        set
        {
            NextTotalExpProperty.Value = value;
        }
    }
    
    public virtual BagOfEquipViewModel MaterialBag
    {
        get
        {
            return MaterialBagProperty.Value;
        }
        set
        {
            MaterialBagProperty.Value = value;
        }
    }
    
    public virtual EquipViewModel BaseEquip
    {
        get
        {
            return BaseEquipProperty.Value;
        }
        set
        {
            BaseEquipProperty.Value = value;
        }
    }
    
    public virtual Int32 DataFlag
    {
        get
        {
            return DataFlagProperty.Value;
        }
        set
        {
            DataFlagProperty.Value = value;
        }
    }

    
    public virtual ModelCollection<EquipViewModel> MaterialEquips
    {
        get { return _MaterialEquips; }
        set { _MaterialEquips = value; }
    }

    
    public virtual Signal<StartLevelUpEquipCommand> StartLevelUpEquip
    {
        get { return _StartLevelUpEquip; }
        set { _StartLevelUpEquip = value; }
    }

    
    public virtual Signal<ReloadPageLevelUpEquipCommand> ReloadPageLevelUpEquip
    {
        get { return _ReloadPageLevelUpEquip; }
        set { _ReloadPageLevelUpEquip = value; }
    }

    
    /// <summary>
    /// Order matters: the result properties and DataFlagProperty must exist before the Reset calls,
    /// because ToComputed is invoked on the result fields and the dependents lists return
    /// DataFlagProperty.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.StartLevelUpEquip = new Signal<StartLevelUpEquipCommand>(this);
        this.ReloadPageLevelUpEquip = new Signal<ReloadPageLevelUpEquipCommand>(this);
        _RequireGoldProperty = new P<Int32>(this,"RequireGold");
        _NextTotalExpProperty = new P<Int32>(this,"NextTotalExp");
        _MaterialBagProperty = new P<BagOfEquipViewModel>(this,"MaterialBag");
        _BaseEquipProperty = new P<EquipViewModel>(this,"BaseEquip");
        _DataFlagProperty = new P<Int32>(this,"DataFlag");
        _MaterialEquips = new ModelCollection<EquipViewModel>(this, "MaterialEquips", null);
        this.ResetRequireGold();
        this.ResetNextTotalExp();
    }
    
    
    /// <summary>
    /// Each call publishes a fresh command object to the signal's subscribers; the command carries
    /// no data.
    /// </summary>
    public virtual void ExecuteStartLevelUpEquip()
    {
        this.StartLevelUpEquip.OnNext(new StartLevelUpEquipCommand());
    }

    
    public virtual void ExecuteReloadPageLevelUpEquip()
    {
        this.ReloadPageLevelUpEquip.OnNext(new ReloadPageLevelUpEquipCommand());
    }

    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("StartLevelUpEquip", this.StartLevelUpEquip){ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("ReloadPageLevelUpEquip", this.ReloadPageLevelUpEquip){ParameterType = typeof (void)});
    }

    /// <summary>
    /// The flags are positional. The view-model entries set the first flag, the collection also
    /// sets the second, and the two computed results set the last.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_RequireGoldProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_NextTotalExpProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_MaterialBagProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_BaseEquipProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DataFlagProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MaterialEquips, true, true, false, false));
    }
    
    /// <summary>
    /// DataFlag is the only trigger, so changing DataFlag is how callers make RequireGold recompute
    /// after editing materials.
    /// </summary>
    public virtual IEnumerable<IObservableProperty> GetRequireGoldDependents()
    {
        yield return DataFlagProperty;
    }

    
    public virtual IEnumerable<IObservableProperty> GetNextTotalExpDependents()
    {
        yield return DataFlagProperty;
    }

    
    /// <summary>
    /// Disposing first keeps repeated calls from leaving two computations writing the same
    /// property; DisposeWith ties the new one to this view model's disposal.
    /// </summary>
    public virtual void ResetRequireGold()
    {
        if (_RequireGoldDisposable != null)
        {
            _RequireGoldDisposable.Dispose();
        }
        _RequireGoldDisposable = _RequireGoldProperty.ToComputed(ComputeRequireGold,this.GetRequireGoldDependents().ToArray()).DisposeWith(this);
    }

    
    public virtual void ResetNextTotalExp()
    {
        if (_NextTotalExpDisposable != null)
        {
            _NextTotalExpDisposable.Dispose();
        }
        _NextTotalExpDisposable = _NextTotalExpProperty.ToComputed(ComputeNextTotalExp,this.GetNextTotalExpDependents().ToArray()).DisposeWith(this);
    }

    
    /// <summary>
    /// Returns 0 here; override it to supply the gold cost.
    /// </summary>
    public virtual Int32 ComputeRequireGold()
    {
        return default(Int32);
    }

    
    public virtual Int32 ComputeNextTotalExp()
    {
        return default(Int32);
    }
}
