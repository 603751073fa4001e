/*
 * Generated base view model for the list of heroes in the bag. It holds the sort type and
 * direction as reactive properties, the hero entries and the skipped hero types as
 * ModelCollections, and eight command signals. Each ExecuteX method wraps its argument, if it has
 * one, in a new command object and pushes it through the matching Signal with OnNext, so the work
 * happens in whatever subscribes to that signal. Bind creates every signal, property and
 * collection, and it must run before any Execute method or plain accessor is used, because those
 * dereference fields that start null.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;


/// <summary>
/// Of the three generated bases here, only this one carries the ViewModel attribute.
/// </summary>
[ViewModel()]
public class HeroesOfBagViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    /// <summary>
    /// Sort type and sort direction are two independent properties, and nothing here reorders
    /// Heroes when either changes.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<HeroSortType> _SortTypeProperty;
    
    private uFrame.MVVM.ViewModels.P<SortDirection> _SortDirectionProperty;
    
    /// <summary>
    /// Holds the bag's hero entries, one HeroInBagViewModel each. Only Bind or the Heroes setter
    /// replaces this collection object.
    /// </summary>
    private uFrame.MVVM.ViewModels.ModelCollection<HeroInBagViewModel> _Heroes;
    
    /// <summary>
    /// Holds the hero types currently skipped. ToggleSkipHeroType only publishes a command and does
    /// not change this collection itself.
    /// </summary>
    private uFrame.MVVM.ViewModels.ModelCollection<HeroType> _SkipHeroTypes;
    
    /// <summary>
    /// Backing fields for the eight signals, one per command type; each stays null until Bind.
    /// </summary>
    private uFrame.MVVM.ViewModels.Signal<ClickHeroOfBagCommand> _ClickHeroOfBag;
    
    private uFrame.MVVM.ViewModels.Signal<LoadHeroesOfBagCommand> _LoadHeroesOfBag;
    
    private uFrame.MVVM.ViewModels.Signal<LoadHeroesOfBagDoneCommand> _LoadHeroesOfBagDone;
    
    private uFrame.MVVM.ViewModels.Signal<RefreshHeroesOfBagCommand> _RefreshHeroesOfBag;
    
    private uFrame.MVVM.ViewModels.Signal<SelectFirstHeroOfBagCommand> _SelectFirstHeroOfBag;
    
    private uFrame.MVVM.ViewModels.Signal<ToggleSkipHeroTypeCommand> _ToggleSkipHeroType;
    
    private uFrame.MVVM.ViewModels.Signal<ResetHeroesOfBagCommand> _ResetHeroesOfBag;

    private uFrame.MVVM.ViewModels.Signal<DeselectAllHeroesOfBagCommand> _DeselectAllHeroesOfBag;
    
    /// <summary>
    /// Only forwards the id; properties, collections and signals are built later, in Bind.
    /// </summary>
    public HeroesOfBagViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<HeroSortType> SortTypeProperty {
        get {
            return this._SortTypeProperty;
        }
        set {
            this._SortTypeProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<SortDirection> SortDirectionProperty {
        get {
            return this._SortDirectionProperty;
        }
        set {
            this._SortDirectionProperty = value;
        }
    }
    
    /// <summary>
    /// SortType and SortDirection read through their P&lt;T&gt; accessors, so they throw if used
    /// before Bind.
    /// </summary>
    public virtual HeroSortType SortType {
        get {
            return this.SortTypeProperty.Value;
        }
        set {
            this.SortTypeProperty.Value = value;
        }
    }
    
    public virtual SortDirection SortDirection {
        get {
            return this.SortDirectionProperty.Value;
        }
        set {
            this.SortDirectionProperty.Value = value;
        }
    }

    /// <summary>
    /// Setting Heroes swaps the whole collection, and code already holding the previous
    /// ModelCollection keeps that one.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.ModelCollection<HeroInBagViewModel> Heroes {
        get {
            return this._Heroes;
        }
        set {
            this._Heroes = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.ModelCollection<HeroType> SkipHeroTypes {
        get {
            return this._SkipHeroTypes;
        }
        set {
            this._SkipHeroTypes = value;
        }
    }
    
    /// <summary>
    /// Each signal accessor returns the Signal that the matching Execute method pushes into.
    /// Replacing it through the setter sends later Execute calls to the new signal.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<ClickHeroOfBagCommand> ClickHeroOfBag {
        get {
            return this._ClickHeroOfBag;
        }
        set {
            this._ClickHeroOfBag = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<LoadHeroesOfBagCommand> LoadHeroesOfBag {
        get {
            return this._LoadHeroesOfBag;
        }
        set {
            this._LoadHeroesOfBag = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<LoadHeroesOfBagDoneCommand> LoadHeroesOfBagDone {
        get {
            return this._LoadHeroesOfBagDone;
        }
        set {
            this._LoadHeroesOfBagDone = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<RefreshHeroesOfBagCommand> RefreshHeroesOfBag {
        get {
            return this._RefreshHeroesOfBag;
        }
        set {
            this._RefreshHeroesOfBag = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<SelectFirstHeroOfBagCommand> SelectFirstHeroOfBag {
        get {
            return this._SelectFirstHeroOfBag;
        }
        set {
            this._SelectFirstHeroOfBag = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<ToggleSkipHeroTypeCommand> ToggleSkipHeroType {
        get {
            return this._ToggleSkipHeroType;
        }
        set {
            this._ToggleSkipHeroType = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<ResetHeroesOfBagCommand> ResetHeroesOfBag {
        get {
            return this._ResetHeroesOfBag;
        }
        set {
            this._ResetHeroesOfBag = value;
        }
    }

    public virtual uFrame.MVVM.ViewModels.Signal<DeselectAllHeroesOfBagCommand> DeselectAllHeroesOfBag
    {
        get
        {
            return this._DeselectAllHeroesOfBag;
        }
        set
        {
            this._DeselectAllHeroesOfBag = value;
        }
    }

    /// <summary>
    /// Builds the signals before the properties and collections. The signals are assigned through
    /// the virtual setters, so a subclass override of those setters runs here, while the four data
    /// members go straight into their fields.
    /// </summary>
    public override void Bind() {
        base.Bind();
        // Each Signal is constructed with this view model as its owner.
        this.ClickHeroOfBag = new uFrame.MVVM.ViewModels.Signal<ClickHeroOfBagCommand>(this);
        this.LoadHeroesOfBag = new uFrame.MVVM.ViewModels.Signal<LoadHeroesOfBagCommand>(this);
        this.LoadHeroesOfBagDone = new uFrame.MVVM.ViewModels.Signal<LoadHeroesOfBagDoneCommand>(this);
        this.RefreshHeroesOfBag = new uFrame.MVVM.ViewModels.Signal<RefreshHeroesOfBagCommand>(this);
        this.SelectFirstHeroOfBag = new uFrame.MVVM.ViewModels.Signal<SelectFirstHeroOfBagCommand>(this);
        this.ToggleSkipHeroType = new uFrame.MVVM.ViewModels.Signal<ToggleSkipHeroTypeCommand>(this);
        this.ResetHeroesOfBag = new uFrame.MVVM.ViewModels.Signal<ResetHeroesOfBagCommand>(this);
        this.DeselectAllHeroesOfBag = new uFrame.MVVM.ViewModels.Signal<DeselectAllHeroesOfBagCommand>(this);
        this._SortTypeProperty = new uFrame.MVVM.ViewModels.P<HeroSortType>(this, "SortType");
        this._SortDirectionProperty = new uFrame.MVVM.ViewModels.P<SortDirection>(this, "SortDirection");
        // Heroes and SkipHeroTypes get new collection objects on each Bind.
        this._Heroes = new uFrame.MVVM.ViewModels.ModelCollection<HeroInBagViewModel>(this, "Heroes");
        this._SkipHeroTypes = new uFrame.MVVM.ViewModels.ModelCollection<HeroType>(this, "SkipHeroTypes");
    }
    
    /// <summary>
    /// Wraps the clicked hero in a new ClickHeroOfBagCommand and emits it; a null argument is
    /// passed through as the command's Argument without a check.
    /// </summary>
    public virtual void ExecuteClickHeroOfBag(HeroInBagViewModel argument) {
        this.ClickHeroOfBag.OnNext(new ClickHeroOfBagCommand() {
                Argument = argument});
    }

    /// <summary>
    /// Each parameterless Execute method emits a fresh command object, so subscribers receive a new
    /// instance per call.
    /// </summary>
    public virtual void ExecuteLoadHeroesOfBag() {
        this.LoadHeroesOfBag.OnNext(new LoadHeroesOfBagCommand());
    }

    public virtual void ExecuteLoadHeroesOfBagDone() {
        this.LoadHeroesOfBagDone.OnNext(new LoadHeroesOfBagDoneCommand());
    }

    public virtual void ExecuteRefreshHeroesOfBag() {
        this.RefreshHeroesOfBag.OnNext(new RefreshHeroesOfBagCommand());
    }

    public virtual void ExecuteSelectFirstHeroOfBag() {
        this.SelectFirstHeroOfBag.OnNext(new SelectFirstHeroOfBagCommand());
    }

    /// <summary>
    /// Emits the hero type to toggle; this method itself does not change SkipHeroTypes.
    /// </summary>
    public virtual void ExecuteToggleSkipHeroType(HeroType argument) {
        this.ToggleSkipHeroType.OnNext(new ToggleSkipHeroTypeCommand() {
                Argument = argument});
    }

    public virtual void ExecuteResetHeroesOfBag() {
        this.ResetHeroesOfBag.OnNext(new ResetHeroesOfBagCommand());
    }

    /// <summary>
    /// Emits a DeselectAllHeroesOfBagCommand; nothing here clears any selection itself.
    /// </summary>
    public virtual void ExecuteDeselectAllHeroesOfBag()
    {
        this.DeselectAllHeroesOfBag.OnNext(new DeselectAllHeroesOfBagCommand());
    }

    /// <summary>
    /// Registers each signal under its name, with the parameter type of its Execute method:
    /// HeroInBagViewModel and HeroType for the two that take an argument, and typeof(void) for the
    /// rest. A new command needs an entry here that matches its Execute signature.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ClickHeroOfBag", this.ClickHeroOfBag) {
                ParameterType = typeof(HeroInBagViewModel)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadHeroesOfBag", this.LoadHeroesOfBag) {
                ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadHeroesOfBagDone", this.LoadHeroesOfBagDone) {
                ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshHeroesOfBag", this.RefreshHeroesOfBag) {
                ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SelectFirstHeroOfBag", this.SelectFirstHeroOfBag) {
                ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ToggleSkipHeroType", this.ToggleSkipHeroType) {
                ParameterType = typeof(HeroType)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ResetHeroesOfBag", this.ResetHeroesOfBag) {
                ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("DeselectAllHeroesOfBag", this.DeselectAllHeroesOfBag) {
                ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// The flag patterns differ by member: both sort properties set the third flag, Heroes sets the
    /// first two, and SkipHeroTypes sets the second and third. The two collections are the only
    /// entries with the second flag true.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SortTypeProperty, false, false, true, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SortDirectionProperty, false, false, true, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._Heroes, true, true, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SkipHeroTypes, false, true, true, false));
    }
}
