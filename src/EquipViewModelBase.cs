/*
 * Declares the bindable state of one item in the equipment collections: sixteen observable
 * properties, covering text, numbers, rarity, type and use-case values, selection and disabled
 * flags and two UserEquip references, plus six command signals. Bind must run before use, since it
 * creates every signal and property; until then the fields are null and the plain-value accessors
 * and Execute methods fail. Each Execute method builds a command and sends it through its signal,
 * ShowEquip carrying a bool. FillCommands and FillProperties expose the same instances to the
 * framework with names, parameter types and per-property flags.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM;

public class EquipViewModelBase : ViewModel
{
    /// <summary>
    /// Backing stores, null until Bind; each P wraps one value of the type named in its generic
    /// argument.
    /// </summary>
    private P<string> _CompareValuesProperty;
    private P<bool> _IsSelectProperty;
    private P<int> _LevelProperty;
    private P<RarityType> _RarityProperty;
    private P<bool> _IsDisableProperty;
    private P<BagOfEquipUseCase> _UseCaseProperty;
    private P<int> _SiblingIndexProperty;
    private P<string> _StatValuesProperty;
    private P<string> _StatNamesProperty;
    /// <summary>
    /// Two fields of the same UserEquip type: this one for the item itself, whose Price the sell
    /// screen sums, and the next for EquipToCompare.
    /// </summary>
    private P<UserEquip> _UserEquipProperty;
    private P<UserEquip> _EquipToCompareProperty;
    private P<double> _ExpProperty;
    /// <summary>
    /// Price here is a string, separate from the numeric UserEquip.Price that GetTotalGold adds up;
    /// in this class, changing one does not update the other.
    /// </summary>
    private P<string> _PriceProperty;
    private P<EquipType> _TypeProperty;
    private P<string> _NameProperty;
    private P<long> _IconProperty;
    private Signal<ShowEquipCommand> _ShowEquip;
    private Signal<OnEffectCommand> _OnEffect;
    private Signal<LoadCompareEquipCommand> _LoadCompareEquip;
    private Signal<DeSelectEquipCommand> _DeSelectEquip;
    private Signal<SelectEquipCommand> _SelectEquip;
    private Signal<LoadEquipCommand> _LoadEquip;

    /// <summary>
    /// Only forwards the id; properties and signals are created later in Bind.
    /// </summary>
    public EquipViewModelBase(string id) : base(id)
    {
    }

    /// <summary>
    /// Setter swaps the whole observable; CompareValues then reads the new instance, while
    /// FillProperties publishes whichever instance the field holds when it runs.
    /// </summary>
    public virtual P<string> CompareValuesProperty
    {
        get { return _CompareValuesProperty; }
        set { _CompareValuesProperty = value; }
    }

    /// <summary>
    /// IsSelectProperty is the observable behind IsSelect; code that reacts to selection changes
    /// binds to this instance, which Bind replaces with a new one each time it runs.
    /// </summary>
    public virtual P<bool> IsSelectProperty
    {
        get { return _IsSelectProperty; }
        set { _IsSelectProperty = value; }
    }

    public virtual P<int> LevelProperty
    {
        get { return _LevelProperty; }
        set { _LevelProperty = value; }
    }

    public virtual P<RarityType> RarityProperty
    {
        get { return _RarityProperty; }
        set { _RarityProperty = value; }
    }

    public virtual P<bool> IsDisableProperty
    {
        get { return _IsDisableProperty; }
        set { _IsDisableProperty = value; }
    }

    public virtual P<BagOfEquipUseCase> UseCaseProperty
    {
        get { return _UseCaseProperty; }
        set { _UseCaseProperty = value; }
    }

    public virtual P<int> SiblingIndexProperty
    {
        get { return _SiblingIndexProperty; }
        set { _SiblingIndexProperty = value; }
    }

    public virtual P<string> StatValuesProperty
    {
        get { return _StatValuesProperty; }
        set { _StatValuesProperty = value; }
    }

    public virtual P<string> StatNamesProperty
    {
        get { return _StatNamesProperty; }
        set { _StatNamesProperty = value; }
    }

    public virtual P<UserEquip> UserEquipProperty
    {
        get { return _UserEquipProperty; }
        set { _UserEquipProperty = value; }
    }

    public virtual P<UserEquip> EquipToCompareProperty
    {
        get { return _EquipToCompareProperty; }
        set { _EquipToCompareProperty = value; }
    }

    public virtual P<double> ExpProperty
    {
        get { return _ExpProperty; }
        set { _ExpProperty = value; }
    }

    public virtual P<string> PriceProperty
    {
        get { return _PriceProperty; }
        set { _PriceProperty = value; }
    }

    public virtual P<EquipType> TypeProperty
    {
        get { return _TypeProperty; }
        set { _TypeProperty = value; }
    }

    public virtual P<string> NameProperty
    {
        get { return _NameProperty; }
        set { _NameProperty = value; }
    }

    public virtual P<long> IconProperty
    {
        get { return _IconProperty; }
        set { _IconProperty = value; }
    }

    /// <summary>
    /// Plain-value accessors: each reads or writes the Value of its P wrapper, so they throw
    /// NullReferenceException before Bind.
    /// </summary>
    public virtual string CompareValues
    {
        get { return CompareValuesProperty.Value; }
        set { CompareValuesProperty.Value = value; }
    }

    /// <summary>
    /// IsSelect is the flag GetTotalGold filters on when it totals prices of items in Equips.
    /// </summary>
    public virtual bool IsSelect
    {
        get { return IsSelectProperty.Value; }
        set { IsSelectProperty.Value = value; }
    }

    public virtual int Level
    {
        get { return LevelProperty.Value; }
        set { LevelProperty.Value = value; }
    }

    public virtual RarityType Rarity
    {
        get { return RarityProperty.Value; }
        set { RarityProperty.Value = value; }
    }

    public virtual bool IsDisable
    {
        get { return IsDisableProperty.Value; }
        set { IsDisableProperty.Value = value; }
    }

    public virtual BagOfEquipUseCase UseCase
    {
        get { return UseCaseProperty.Value; }
        set { UseCaseProperty.Value = value; }
    }

    public virtual int SiblingIndex
    {
        get { return SiblingIndexProperty.Value; }
        set { SiblingIndexProperty.Value = value; }
    }

    public virtual string StatValues
    {
        get { return StatValuesProperty.Value; }
        set { StatValuesProperty.Value = value; }
    }

    public virtual string StatNames
    {
        get { return StatNamesProperty.Value; }
        set { StatNamesProperty.Value = value; }
    }

    /// <summary>
    /// GetTotalGold reads Price through this accessor for each selected item, so that item's
    /// UserEquip must be assigned first.
    /// </summary>
    public virtual UserEquip UserEquip
    {
        get { return UserEquipProperty.Value; }
        set { UserEquipProperty.Value = value; }
    }

    /// <summary>
    /// EquipToCompare holds a second UserEquip independent of UserEquip; ExecuteLoadCompareEquip
    /// sends its command without touching either value.
    /// </summary>
    public virtual UserEquip EquipToCompare
    {
        get { return EquipToCompareProperty.Value; }
        set { EquipToCompareProperty.Value = value; }
    }

    public virtual double Exp
    {
        get { return ExpProperty.Value; }
        set { ExpProperty.Value = value; }
    }

    public virtual string Price
    {
        get { return PriceProperty.Value; }
        set { PriceProperty.Value = value; }
    }

    public virtual EquipType Type
    {
        get { return TypeProperty.Value; }
        set { TypeProperty.Value = value; }
    }

    public virtual string Name
    {
        get { return NameProperty.Value; }
        set { NameProperty.Value = value; }
    }

    public virtual long Icon
    {
        get { return IconProperty.Value; }
        set { IconProperty.Value = value; }
    }

    /// <summary>
    /// Signals are exposed with setters like the properties; Bind assigns them through these
    /// setters, so an override of a setter also runs during Bind.
    /// </summary>
    public virtual Signal<ShowEquipCommand> ShowEquip
    {
        get { return _ShowEquip; }
        set { _ShowEquip = value; }
    }

    public virtual Signal<OnEffectCommand> OnEffect
    {
        get { return _OnEffect; }
        set { _OnEffect = value; }
    }

    public virtual Signal<LoadCompareEquipCommand> LoadCompareEquip
    {
        get { return _LoadCompareEquip; }
        set { _LoadCompareEquip = value; }
    }

    public virtual Signal<DeSelectEquipCommand> DeSelectEquip
    {
        get { return _DeSelectEquip; }
        set { _DeSelectEquip = value; }
    }

    public virtual Signal<SelectEquipCommand> SelectEquip
    {
        get { return _SelectEquip; }
        set { _SelectEquip = value; }
    }

    public virtual Signal<LoadEquipCommand> LoadEquip
    {
        get { return _LoadEquip; }
        set { _LoadEquip = value; }
    }

    /// <summary>
    /// Signals are assigned through their virtual property setters, properties straight to the
    /// fields; base.Bind runs first. Each P gets a name such as "IsSelect" matching its accessor.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        ShowEquip = new Signal<ShowEquipCommand>(this);
        OnEffect = new Signal<OnEffectCommand>(this);
        LoadCompareEquip = new Signal<LoadCompareEquipCommand>(this);
        DeSelectEquip = new Signal<DeSelectEquipCommand>(this);
        SelectEquip = new Signal<SelectEquipCommand>(this);
        LoadEquip = new Signal<LoadEquipCommand>(this);
        _CompareValuesProperty = new P<string>(this, "CompareValues");
        _IsSelectProperty = new P<bool>(this, "IsSelect");
        _LevelProperty = new P<int>(this, "Level");
        _RarityProperty = new P<RarityType>(this, "Rarity");
        _IsDisableProperty = new P<bool>(this, "IsDisable");
        _UseCaseProperty = new P<BagOfEquipUseCase>(this, "UseCase");
        _SiblingIndexProperty = new P<int>(this, "SiblingIndex");
        _StatValuesProperty = new P<string>(this, "StatValues");
        _StatNamesProperty = new P<string>(this, "StatNames");
        _UserEquipProperty = new P<UserEquip>(this, "UserEquip");
        _EquipToCompareProperty = new P<UserEquip>(this, "EquipToCompare");
        _ExpProperty = new P<double>(this, "Exp");
        _PriceProperty = new P<string>(this, "Price");
        _TypeProperty = new P<EquipType>(this, "Type");
        _NameProperty = new P<string>(this, "Name");
        _IconProperty = new P<long>(this, "Icon");
    }
    /// <summary>
    /// Wraps the bool in the command's Argument; ShowEquip is the only command here with a
    /// parameter.
    /// </summary>
    public virtual void ExecuteShowEquip(bool argument)
    {
        ShowEquip.OnNext(new ShowEquipCommand() {Argument = argument});
    }
    /// <summary>
    /// Parameterless commands each send a fresh empty command object, so every call produces a
    /// distinct instance.
    /// </summary>
    public virtual void ExecuteOnEffect()
    {
        OnEffect.OnNext(new OnEffectCommand());
    }
    public virtual void ExecuteLoadCompareEquip()
    {
        LoadCompareEquip.OnNext(new LoadCompareEquipCommand());
    }
    public virtual void ExecuteDeSelectEquip()
    {
        DeSelectEquip.OnNext(new DeSelectEquipCommand());
    }
    /// <summary>
    /// SelectEquip and DeSelectEquip only emit commands; neither sets IsSelect in this class, so
    /// the flag GetTotalGold reads changes only where IsSelect is written.
    /// </summary>
    public virtual void ExecuteSelectEquip()
    {
        SelectEquip.OnNext(new SelectEquipCommand());
    }
    /// <summary>
    /// Sends a command with no data; no property is set here.
    /// </summary>
    public virtual void ExecuteLoadEquip()
    {
        LoadEquip.OnNext(new LoadEquipCommand());
    }
    /// <summary>
    /// Registers the six signals by name; ParameterType is bool for ShowEquip and void for the
    /// rest, in line with the Execute signatures.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ShowEquip", ShowEquip) { ParameterType = typeof(bool) });
        list.Add(new ViewModelCommandInfo("OnEffect", OnEffect) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadCompareEquip", LoadCompareEquip) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("DeSelectEquip", DeSelectEquip) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("SelectEquip", SelectEquip) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadEquip", LoadEquip) { ParameterType = typeof(void) });
    }
    /// <summary>
    /// Publishes all sixteen properties with four flags each; the third is set only for Rarity,
    /// UseCase and Type, and none of these properties sets the first two, which
    /// EquipSellViewModelBase sets only for its collections.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CompareValuesProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsSelectProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_LevelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RarityProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_IsDisableProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_UseCaseProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_SiblingIndexProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_StatValuesProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_StatNamesProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_UserEquipProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EquipToCompareProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ExpProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
    }
}
