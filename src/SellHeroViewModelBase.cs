/*
 * Holds the sale screen's state: six typed values, the list of heroes chosen to sell, and nine
 * commands, each kept in a backing field. Bind creates every one of these objects, so the value
 * accessors and Execute methods are only usable after it has run. Each Execute method builds a
 * fresh command object, copying its argument where the command has one, and passes it to the
 * matching signal through OnNext. FillCommands and FillProperties register the commands by name
 * with their parameter types, and the values by their backing fields, so the framework can find
 * them.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// The hero sale screen: the heroes chosen to sell, their gold and topaz, the filters, and the
/// sale's commands, on top of its container's hero box.
/// </summary>
public class SellHeroViewModelBase : HeroBoxContainerViewModel {

    /// <summary>
    /// The backing fields from here down stay unset until Bind or a property setter assigns them.
    /// </summary>
    private P<int> _TotalHeroProperty;

    private P<int> _MaxHeroBoxSlotProperty;

    private P<decimal> _TotalGoldProperty;

    private P<decimal> _TotalTopazProperty;

    private P<bool> _ToggleGoldOnlyProperty;

    private P<int> _NumSelectedProperty;

    private ModelCollection<HeroIconViewModel> _SellHeroList;

    private Signal<ChangeHeroMaterialTabCommand> _ChangeHeroMaterialTab;

    private Signal<OnReserSellListCommand> _OnReserSellList;

    private Signal<ChangeHeroTabCommand> _ChangeHeroTab;

    private Signal<ExpandHeroBoxCommand> _ExpandHeroBox;

    private Signal<OnFilterGoldHeroCommand> _OnFilterGoldHero;

    private Signal<OnFilterRarityCommand> _OnFilterRarity;

    private Signal<OnSellHeroCommand> _OnSellHero;

    private Signal<OnAddSellHeroCommand> _OnAddSellHero;

    private Signal<OnRemoveSellHeroCommand> _OnRemoveSellHero;

    /// <summary>
    /// The constructor only passes the id to the base; no property, collection or signal exists
    /// until Bind.
    /// </summary>
    public SellHeroViewModelBase(string id) : base(id) {
    }

    public virtual P<int> TotalHeroProperty {
        get { return _TotalHeroProperty; }
        set { _TotalHeroProperty = value; }
    }

    public virtual P<int> MaxHeroBoxSlotProperty {
        get { return _MaxHeroBoxSlotProperty; }
        set { _MaxHeroBoxSlotProperty = value; }
    }

    public virtual P<decimal> TotalGoldProperty {
        get { return _TotalGoldProperty; }
        set { _TotalGoldProperty = value; }
    }

    public virtual P<decimal> TotalTopazProperty {
        get { return _TotalTopazProperty; }
        set { _TotalTopazProperty = value; }
    }

    public virtual P<bool> ToggleGoldOnlyProperty {
        get { return _ToggleGoldOnlyProperty; }
        set { _ToggleGoldOnlyProperty = value; }
    }

    public virtual P<int> NumSelectedProperty {
        get { return _NumSelectedProperty; }
        set { _NumSelectedProperty = value; }
    }

    /// <summary>
    /// TotalHero and the value accessors below read and write through their …Property object, which
    /// only Bind or the setter assigns, so use them after Bind.
    /// </summary>
    public virtual int TotalHero {
        get { return TotalHeroProperty.Value; }
        set { TotalHeroProperty.Value = value; }
    }

    public virtual int MaxHeroBoxSlot {
        get { return MaxHeroBoxSlotProperty.Value; }
        set { MaxHeroBoxSlotProperty.Value = value; }
    }

    public virtual decimal TotalGold {
        get { return TotalGoldProperty.Value; }
        set { TotalGoldProperty.Value = value; }
    }

    public virtual decimal TotalTopaz {
        get { return TotalTopazProperty.Value; }
        set { TotalTopazProperty.Value = value; }
    }

    public virtual bool ToggleGoldOnly {
        get { return ToggleGoldOnlyProperty.Value; }
        set { ToggleGoldOnlyProperty.Value = value; }
    }

    public virtual int NumSelected {
        get { return NumSelectedProperty.Value; }
        set { NumSelectedProperty.Value = value; }
    }

    /// <summary>
    /// This setter replaces the field that FillProperties registers, so set it before registration
    /// if the new list is to be the one listed.
    /// </summary>
    public virtual ModelCollection<HeroIconViewModel> SellHeroList {
        get { return _SellHeroList; }
        set { _SellHeroList = value; }
    }

    public virtual Signal<ChangeHeroMaterialTabCommand> ChangeHeroMaterialTab {
        get { return _ChangeHeroMaterialTab; }
        set { _ChangeHeroMaterialTab = value; }
    }

    public virtual Signal<OnReserSellListCommand> OnReserSellList {
        get { return _OnReserSellList; }
        set { _OnReserSellList = value; }
    }

    public virtual Signal<ChangeHeroTabCommand> ChangeHeroTab {
        get { return _ChangeHeroTab; }
        set { _ChangeHeroTab = value; }
    }

    public virtual Signal<ExpandHeroBoxCommand> ExpandHeroBox {
        get { return _ExpandHeroBox; }
        set { _ExpandHeroBox = value; }
    }

    public virtual Signal<OnFilterGoldHeroCommand> OnFilterGoldHero {
        get { return _OnFilterGoldHero; }
        set { _OnFilterGoldHero = value; }
    }

    public virtual Signal<OnFilterRarityCommand> OnFilterRarity {
        get { return _OnFilterRarity; }
        set { _OnFilterRarity = value; }
    }

    public virtual Signal<OnSellHeroCommand> OnSellHero {
        get { return _OnSellHero; }
        set { _OnSellHero = value; }
    }

    public virtual Signal<OnAddSellHeroCommand> OnAddSellHero {
        get { return _OnAddSellHero; }
        set { _OnAddSellHero = value; }
    }

    public virtual Signal<OnRemoveSellHeroCommand> OnRemoveSellHero {
        get { return _OnRemoveSellHero; }
        set { _OnRemoveSellHero = value; }
    }

    public override void Bind() {
        // The base class binds first, so its own members exist before this screen's are added.
        base.Bind();
        // Each Bind makes new signals and values. Anything kept from an earlier Bind, or set
        // through a setter before it, still refers to the old objects.
        ChangeHeroMaterialTab = new Signal<ChangeHeroMaterialTabCommand>(this);
        OnReserSellList = new Signal<OnReserSellListCommand>(this);
        ChangeHeroTab = new Signal<ChangeHeroTabCommand>(this);
        ExpandHeroBox = new Signal<ExpandHeroBoxCommand>(this);
        OnFilterGoldHero = new Signal<OnFilterGoldHeroCommand>(this);
        OnFilterRarity = new Signal<OnFilterRarityCommand>(this);
        OnSellHero = new Signal<OnSellHeroCommand>(this);
        OnAddSellHero = new Signal<OnAddSellHeroCommand>(this);
        OnRemoveSellHero = new Signal<OnRemoveSellHeroCommand>(this);
        // The names given here are the ones the framework knows these values by, matching the
        // accessor names without the Property suffix.
        _TotalHeroProperty = new P<int>(this, "TotalHero");
        _MaxHeroBoxSlotProperty = new P<int>(this, "MaxHeroBoxSlot");
        _TotalGoldProperty = new P<decimal>(this, "TotalGold");
        _TotalTopazProperty = new P<decimal>(this, "TotalTopaz");
        _ToggleGoldOnlyProperty = new P<bool>(this, "ToggleGoldOnly");
        _NumSelectedProperty = new P<int>(this, "NumSelected");
        // The sell list is the only collection this class adds; the hero box itself comes from the
        // base container.
        _SellHeroList = new ModelCollection<HeroIconViewModel>(this, "SellHeroList");
    }

    public virtual void ExecuteChangeHeroMaterialTab() {
        // A new command object is made for each call, so listeners never share one between
        // executions.
        ChangeHeroMaterialTab.OnNext(new ChangeHeroMaterialTabCommand());
    }

    public virtual void ExecuteOnReserSellList() {
        OnReserSellList.OnNext(new OnReserSellListCommand());
    }

    public virtual void ExecuteChangeHeroTab() {
        ChangeHeroTab.OnNext(new ChangeHeroTabCommand());
    }

    public virtual void ExecuteExpandHeroBox() {
        ExpandHeroBox.OnNext(new ExpandHeroBoxCommand());
    }

    public virtual void ExecuteOnFilterGoldHero() {
        OnFilterGoldHero.OnNext(new OnFilterGoldHeroCommand());
    }

    public virtual void ExecuteOnFilterRarity(RarityType argument) {
        // The rarity is carried in Argument; it is the one command here with a value-type
        // parameter.
        OnFilterRarity.OnNext(new OnFilterRarityCommand() {Argument = argument});
    }

    public virtual void ExecuteOnSellHero() {
        OnSellHero.OnNext(new OnSellHeroCommand());
    }

    public virtual void ExecuteOnAddSellHero(HeroIconViewModel argument) {
        // Add and remove carry the hero icon itself as Argument, so listeners find which hero
        // changed from the command.
        OnAddSellHero.OnNext(new OnAddSellHeroCommand() {Argument = argument});
    }

    public virtual void ExecuteOnRemoveSellHero(HeroIconViewModel argument) {
        OnRemoveSellHero.OnNext(new OnRemoveSellHeroCommand() {Argument = argument});
    }

    /// <summary>
    /// Commands are read through the virtual properties, so an override of a signal property is
    /// what gets registered.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // A parameter type of void marks commands whose Execute method takes no argument; the
        // names must match the property names, as nothing ties them at compile time.
        list.Add(new ViewModelCommandInfo("ChangeHeroMaterialTab", ChangeHeroMaterialTab) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnReserSellList", OnReserSellList) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ChangeHeroTab", ChangeHeroTab) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ExpandHeroBox", ExpandHeroBox) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnFilterGoldHero", OnFilterGoldHero) {ParameterType = typeof(void)});
        // The registered parameter types, RarityType here and HeroIconViewModel below, match the
        // Argument types of the command objects.
        list.Add(new ViewModelCommandInfo("OnFilterRarity", OnFilterRarity) {ParameterType = typeof(RarityType)});
        list.Add(new ViewModelCommandInfo("OnSellHero", OnSellHero) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnAddSellHero", OnAddSellHero) {ParameterType = typeof(HeroIconViewModel)});
        list.Add(new ViewModelCommandInfo("OnRemoveSellHero", OnRemoveSellHero) {ParameterType = typeof(HeroIconViewModel)});
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        // Unlike FillCommands, values are listed by their backing fields, so an override of a
        // …Property getter is not what gets registered.
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_TotalHeroProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MaxHeroBoxSlotProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TotalGoldProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TotalTopazProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ToggleGoldOnlyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NumSelectedProperty, false, false, false, false));
        // The sell list is the only entry here whose first two flags are true; all six values pass
        // false for every flag.
        list.Add(new ViewModelPropertyInfo(_SellHeroList, true, true, false, false));
    }
}
