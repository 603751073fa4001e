/*
 * Holds the observable state of a confirmation view model: a MaterialViewModel price, a decimal
 * price, a collection of slot types and a reload signal. Every backing object is created in Bind,
 * so the value wrappers and ExecuteReloadConfirmExpandEquip throw NullReferenceException if used
 * before Bind runs. FillCommands and FillProperties report these same objects, appended after
 * whatever the base class reports.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupConfirmExpandEquipViewModelBase : ViewModel
{

    private P<MaterialViewModel> _RainbowPriceProperty;

    private P<decimal> _PriceProperty;

    private ModelCollection<EquipTypeSlotViewModel> _Types;

    private Signal<ReloadConfirmExpandEquipCommand> _ReloadConfirmExpandEquip;

    public PopupConfirmExpandEquipViewModelBase(string id) : base(id) {
    }

    public virtual P<MaterialViewModel> RainbowPriceProperty
    {
        get
        {
            return _RainbowPriceProperty;
        }
        set
        {
            _RainbowPriceProperty = value;
        }
    }

    public virtual P<decimal> PriceProperty
    {
        get
        {
            return _PriceProperty;
        }
        set
        {
            _PriceProperty = value;
        }
    }

    /// <summary>
    /// Reads and writes RainbowPriceProperty.Value, so the value lives in the P&lt;T&gt; object and
    /// not in a field of this class.
    /// </summary>
    public virtual MaterialViewModel RainbowPrice
    {
        get
        {
            return RainbowPriceProperty.Value;
        }
        set
        {
            RainbowPriceProperty.Value = value;
        }
    }

    public virtual decimal Price
    {
        get
        {
            return PriceProperty.Value;
        }
        set
        {
            PriceProperty.Value = value;
        }
    }

    public virtual ModelCollection<EquipTypeSlotViewModel> Types
    {
        get
        {
            return _Types;
        }
        set
        {
            _Types = value;
        }
    }

    public virtual Signal<ReloadConfirmExpandEquipCommand> ReloadConfirmExpandEquip
    {
        get
        {
            return _ReloadConfirmExpandEquip;
        }
        set
        {
            _ReloadConfirmExpandEquip = value;
        }
    }

    /// <summary>
    /// base.Bind runs first, then new objects are assigned to all four members, so a repeated call
    /// swaps in fresh instances and drops any assigned through the setters.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.ReloadConfirmExpandEquip = new Signal<ReloadConfirmExpandEquipCommand>(this);
        // Each name string equals its wrapper property's name, for example "Price" for Price, so
        // keep them in step when renaming.
        _RainbowPriceProperty = new P<MaterialViewModel>(this, "RainbowPrice");
        _PriceProperty = new P<decimal>(this, "Price");
        _Types = new ModelCollection<EquipTypeSlotViewModel>(this, "Types");
    }

    /// <summary>
    /// Pushes a new, empty ReloadConfirmExpandEquipCommand through the signal created in Bind; it
    /// takes no argument, matching the void parameter type registered in FillCommands.
    /// </summary>
    public virtual void ExecuteReloadConfirmExpandEquip()
    {
        this.ReloadConfirmExpandEquip.OnNext(new ReloadConfirmExpandEquipCommand() );
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ReloadConfirmExpandEquip", this.ReloadConfirmExpandEquip){ParameterType = typeof(void)});
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The second flag is true for the MaterialViewModel-valued RainbowPrice and the Types
        // collection, which also sets the third; the plain decimal Price has all flags false.
        list.Add(new ViewModelPropertyInfo(this._RainbowPriceProperty, true, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._PriceProperty, false, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._Types, true, true, false, false) );
    }
}
