/*
 * Declares the bindable state of the equipment-selling screen: three scalar observable properties,
 * two collections of EquipViewModel and seven command signals. Nothing exists until Bind runs,
 * which calls the base Bind and then builds every signal and property; any accessor or Execute
 * method used earlier dereferences a null field. Each Execute method wraps its input in a new
 * command object and pushes it through the matching signal. FillCommands and FillProperties then
 * publish these same instances to the framework by name and type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM;

public class EquipSellViewModelBase : ViewModel
{
    /// <summary>
    /// Backing stores for the observable properties, collections and signals; all are null from
    /// construction until Bind assigns them.
    /// </summary>
    private P<SortDirection> _SortDirectionProperty;
    private P<int> _SelectFlagProperty;
    private P<EquipSelectCondition> _SelectConditionProperty;
    private ModelCollection<EquipViewModel> _SelectedEquips;
    private ModelCollection<EquipViewModel> _Equips;
    private Signal<ReloadEquipSellDoneCommand> _ReloadEquipSellDone;
    private Signal<UnselectAllEquipCommand> _UnselectAllEquip;
    private Signal<ReloadPageEquipSellCommand> _ReloadPageEquipSell;
    private Signal<StartSellEquipsCommand> _StartSellEquips;
    private Signal<AddEquipSlotCommand> _AddEquipSlot;
    private Signal<SelectEquipToSellCommand> _SelectEquipToSell;
    private Signal<DeSelectEquipToSellCommand> _DeSelectEquipToSell;

    public EquipSellViewModelBase(string id) : base(id)
    {
    }

    /// <summary>
    /// Replacing the P&lt;SortDirection&gt; instance here is seen by SortDirection at once, but by
    /// FillProperties only if it runs after the swap, since it reads the field.
    /// </summary>
    public virtual P<SortDirection> SortDirectionProperty
    {
        get { return _SortDirectionProperty; }
        set { _SortDirectionProperty = value; }
    }

    public virtual P<int> SelectFlagProperty
    {
        get { return _SelectFlagProperty; }
        set { _SelectFlagProperty = value; }
    }

    public virtual P<EquipSelectCondition> SelectConditionProperty
    {
        get { return _SelectConditionProperty; }
        set { _SelectConditionProperty = value; }
    }

    /// <summary>
    /// Plain-value view of SortDirectionProperty; reading or writing goes through its Value, so a
    /// write here is the same as setting the observable directly.
    /// </summary>
    public virtual SortDirection SortDirection
    {
        get { return SortDirectionProperty.Value; }
        set { SortDirectionProperty.Value = value; }
    }

    public virtual int SelectFlag
    {
        get { return SelectFlagProperty.Value; }
        set { SelectFlagProperty.Value = value; }
    }

    public virtual EquipSelectCondition SelectCondition
    {
        get { return SelectConditionProperty.Value; }
        set { SelectConditionProperty.Value = value; }
    }

    /// <summary>
    /// Holds the items marked for sale; the subclass's GetTotalGold does not read this collection
    /// but filters Equips by each item's IsSelect flag, so a price total follows those flags, not
    /// membership here.
    /// </summary>
    public virtual ModelCollection<EquipViewModel> SelectedEquips
    {
        get { return _SelectedEquips; }
        set { _SelectedEquips = value; }
    }

    public virtual ModelCollection<EquipViewModel> Equips
    {
        get { return _Equips; }
        set { _Equips = value; }
    }

    /// <summary>
    /// Signal that the matching Execute method feeds; like the other six it is created in Bind with
    /// this view model as its owner.
    /// </summary>
    public virtual Signal<ReloadEquipSellDoneCommand> ReloadEquipSellDone
    {
        get { return _ReloadEquipSellDone; }
        set { _ReloadEquipSellDone = value; }
    }

    public virtual Signal<UnselectAllEquipCommand> UnselectAllEquip
    {
        get { return _UnselectAllEquip; }
        set { _UnselectAllEquip = value; }
    }

    public virtual Signal<ReloadPageEquipSellCommand> ReloadPageEquipSell
    {
        get { return _ReloadPageEquipSell; }
        set { _ReloadPageEquipSell = value; }
    }

    public virtual Signal<StartSellEquipsCommand> StartSellEquips
    {
        get { return _StartSellEquips; }
        set { _StartSellEquips = value; }
    }

    public virtual Signal<AddEquipSlotCommand> AddEquipSlot
    {
        get { return _AddEquipSlot; }
        set { _AddEquipSlot = value; }
    }

    public virtual Signal<SelectEquipToSellCommand> SelectEquipToSell
    {
        get { return _SelectEquipToSell; }
        set { _SelectEquipToSell = value; }
    }

    public virtual Signal<DeSelectEquipToSellCommand> DeSelectEquipToSell
    {
        get { return _DeSelectEquipToSell; }
        set { _DeSelectEquipToSell = value; }
    }

    /// <summary>
    /// Calls base.Bind first, then creates signals and properties; each P and ModelCollection
    /// receives this view model and its name string, e.g. "SelectFlag" for the int flag.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        ReloadEquipSellDone = new Signal<ReloadEquipSellDoneCommand>(this);
        UnselectAllEquip = new Signal<UnselectAllEquipCommand>(this);
        ReloadPageEquipSell = new Signal<ReloadPageEquipSellCommand>(this);
        StartSellEquips = new Signal<StartSellEquipsCommand>(this);
        AddEquipSlot = new Signal<AddEquipSlotCommand>(this);
        SelectEquipToSell = new Signal<SelectEquipToSellCommand>(this);
        DeSelectEquipToSell = new Signal<DeSelectEquipToSellCommand>(this);
        _SortDirectionProperty = new P<SortDirection>(this, "SortDirection");
        _SelectFlagProperty = new P<int>(this, "SelectFlag");
        _SelectConditionProperty = new P<EquipSelectCondition>(this, "SelectCondition");
        _SelectedEquips = new ModelCollection<EquipViewModel>(this, "SelectedEquips");
        _Equips = new ModelCollection<EquipViewModel>(this, "Equips");
    }
    /// <summary>
    /// Sends a new, empty command through the signal; calling it before Bind fails on a null
    /// signal.
    /// </summary>
    public virtual void ExecuteReloadEquipSellDone()
    {
        ReloadEquipSellDone.OnNext(new ReloadEquipSellDoneCommand());
    }
    public virtual void ExecuteUnselectAllEquip()
    {
        UnselectAllEquip.OnNext(new UnselectAllEquipCommand());
    }
    public virtual void ExecuteReloadPageEquipSell()
    {
        ReloadPageEquipSell.OnNext(new ReloadPageEquipSellCommand());
    }
    public virtual void ExecuteStartSellEquips()
    {
        StartSellEquips.OnNext(new StartSellEquipsCommand());
    }
    public virtual void ExecuteAddEquipSlot()
    {
        AddEquipSlot.OnNext(new AddEquipSlotCommand());
    }
    /// <summary>
    /// Copies the given EquipViewModel into the command's Argument; a null argument is passed on
    /// unchanged.
    /// </summary>
    public virtual void ExecuteSelectEquipToSell(EquipViewModel argument)
    {
        SelectEquipToSell.OnNext(new SelectEquipToSellCommand() {Argument = argument});
    }
    public virtual void ExecuteDeSelectEquipToSell(EquipViewModel argument)
    {
        DeSelectEquipToSell.OnNext(new DeSelectEquipToSellCommand() {Argument = argument});
    }
    /// <summary>
    /// Registers each signal under its name with a parameter type: typeof(void) for the five
    /// parameterless commands and EquipViewModel for the two selection commands, matching the
    /// Execute signatures.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ReloadEquipSellDone", ReloadEquipSellDone) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("UnselectAllEquip", UnselectAllEquip) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ReloadPageEquipSell", ReloadPageEquipSell) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("StartSellEquips", StartSellEquips) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("AddEquipSlot", AddEquipSlot) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("SelectEquipToSell", SelectEquipToSell) { ParameterType = typeof(EquipViewModel) });
        list.Add(new ViewModelCommandInfo("DeSelectEquipToSell", DeSelectEquipToSell) { ParameterType = typeof(EquipViewModel) });
    }
    /// <summary>
    /// Publishes every property with four flags; only the two collections set the first two, and
    /// only SortDirection sets the third.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_SortDirectionProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_SelectFlagProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SelectConditionProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SelectedEquips, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_Equips, true, true, false, false));
    }
}
