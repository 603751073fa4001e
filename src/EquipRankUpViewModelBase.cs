/*
 * Declares the rank-up screen's state: a base equip, two computed values (success rate and
 * required gold) and one start command. Bind creates the properties and signal, then wires both
 * computed values to recalculate when BaseEquipProperty changes. Setting BaseEquip is therefore
 * enough to refresh them. Subclasses supply the formulas by overriding ComputeSuccessRate and
 * ComputeRequireGold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public  class EquipRankUpViewModelBase : ViewModel
{
    
    /// <summary>
    /// Kept so ResetSuccessRate can dispose the previous computed subscription before creating
    /// another.
    /// </summary>
    IDisposable _SuccessRateDisposable;
    
    IDisposable _RequireGoldDisposable;

    public EquipRankUpViewModelBase(string id) : base(id)
    {
    }

    P<Single> _SuccessRateProperty;

    P<Int32> _RequireGoldProperty;

    P<EquipViewModel> _BaseEquipProperty;

    Signal<StartRankUpEquipCommand> _StartRankUpEquip;
    
    
    

    
    public virtual P<Single> SuccessRateProperty
    {
        get { return _SuccessRateProperty; }
        set { _SuccessRateProperty = value; }
    }

    
    public virtual P<Int32> RequireGoldProperty
    {
        get { return _RequireGoldProperty; }
        set { _RequireGoldProperty = value; }
    }

    
    public virtual P<EquipViewModel> BaseEquipProperty
    {
        get { return _BaseEquipProperty; }
        set { _BaseEquipProperty = value; }
    }

    
    public virtual Single SuccessRate
    {
        get
        {
            return SuccessRateProperty.Value;
        }
        set
        {
            SuccessRateProperty.Value = value;
        }
    }
    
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

    
    public virtual Signal<StartRankUpEquipCommand> StartRankUpEquip
    {
        get { return _StartRankUpEquip; }
        set { _StartRankUpEquip = value; }
    }

    
    /// <summary>
    /// BaseEquipProperty must exist before the Reset calls, since both dependents lists return it
    /// and a null would be handed to ToComputed.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.StartRankUpEquip = new Signal<StartRankUpEquipCommand>(this);
        _SuccessRateProperty = new P<Single>(this,"SuccessRate");
        _RequireGoldProperty = new P<Int32>(this,"RequireGold");
        _BaseEquipProperty = new P<EquipViewModel>(this,"BaseEquip");
        this.ResetSuccessRate();
        this.ResetRequireGold();
    }
    
    
    /// <summary>
    /// Publishes a new command with no data; the signal exists only after Bind.
    /// </summary>
    public virtual void ExecuteStartRankUpEquip()
    {
        this.StartRankUpEquip.OnNext(new StartRankUpEquipCommand());
    }


    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("StartRankUpEquip", this.StartRankUpEquip){ParameterType = typeof (void)});
    }

    /// <summary>
    /// The two computed results set the last flag, and the view-model reference sets the first.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_SuccessRateProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_RequireGoldProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(_BaseEquipProperty, true, false, false, false));
    }
    
    public virtual IEnumerable<IObservableProperty> GetSuccessRateDependents()
    {
        yield return BaseEquipProperty;
    }

    
    public virtual IEnumerable<IObservableProperty> GetRequireGoldDependents()
    {
        yield return BaseEquipProperty;
    }

    
    /// <summary>
    /// Disposes any earlier subscription so repeated calls keep a single computation on
    /// SuccessRate; DisposeWith disposes the new one along with this view model.
    /// </summary>
    public virtual void ResetSuccessRate()
    {
        if (_SuccessRateDisposable != null)
        {
            _SuccessRateDisposable.Dispose();
        }
        _SuccessRateDisposable = _SuccessRateProperty.ToComputed(ComputeSuccessRate,this.GetSuccessRateDependents().ToArray()).DisposeWith(this);
    }

    
    public virtual void ResetRequireGold()
    {
        if (_RequireGoldDisposable != null)
        {
            _RequireGoldDisposable.Dispose();
        }
        _RequireGoldDisposable = _RequireGoldProperty.ToComputed(ComputeRequireGold,this.GetRequireGoldDependents().ToArray()).DisposeWith(this);
    }

    
    /// <summary>
    /// Returns 0 here; EquipRankUpViewModel overrides it with the package rate sum.
    /// </summary>
    public virtual Single ComputeSuccessRate()
    {
        return default(Single);
    }

    
    public virtual Int32 ComputeRequireGold()
    {
        return default(Int32);
    }
}
