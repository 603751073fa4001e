/*
 * Backs a hero-box view model with ten observable values and twenty-four command channels, none of
 * which exist until Bind creates them after base.Bind(). Plain accessors such as MaxHeroBoxSlot
 * read and write the Value of the object in the matching field, so that object must exist first.
 * Each Execute method builds a fresh command object, copies its argument, if any, into Argument,
 * and pushes it through the matching Signal with OnNext. FillCommands and FillProperties pass
 * those same objects to the base lists with their names and flags. Use order: construct, Bind,
 * then read, write or execute.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// The hero box shared by the hero screens: what it shows (badges, counts, sort group, empty
/// text, description), the screen it serves (ParentModel), its sort and filter, and its commands.
/// </summary>
public class HeroBoxViewModelBase : ViewModel {

    /// <summary>
    /// Every property field stays null from construction until Bind replaces it, so any accessor
    /// that reaches .Value before then throws NullReferenceException.
    /// </summary>
    private P<bool> _IsShowBadgeNewProperty;

    private P<int> _MaxHeroBoxSlotProperty;

    private P<bool> _IsShowNumberOfListProperty;

    private P<bool> _IsShowSortGroupProperty;

    private P<string> _EmptyDescriptionProperty;

    /// <summary>
    /// The only value field typed as another ViewModel, and the only one FillProperties registers
    /// with its first flag set to true.
    /// </summary>
    private P<ViewModel> _ParentModelProperty;

    /// <summary>
    /// Holds the HeroSortFilter object itself, so mutating that object's members changes nothing
    /// here unless SortFilter is assigned again.
    /// </summary>
    private P<HeroSortFilter> _SortFilterProperty;

    private P<bool> _IsListEmptyProperty;

    private P<int> _NumberOfHeroProperty;

    private P<string> _BoxDescriptionProperty;

    /// <summary>
    /// One Signal field per command, twenty-four in all, each paired with an ExecuteX method, a
    /// public accessor, a line in Bind and an entry in FillCommands; adding a command means
    /// touching all five places.
    /// </summary>
    private Signal<ExpandHeroBoxCommand> _ExpandHeroBox;

    private Signal<OnLoadHeroFromListCommand> _OnLoadHeroFromList;

    private Signal<SetColumnOfBoxCommand> _SetColumnOfBox;

    private Signal<AttachBindingCommand> _AttachBinding;

    private Signal<CreateHeroListCustomOnViewCommand> _CreateHeroListCustomOnView;

    private Signal<OpenPopupSortHeroBoxCommand> _OpenPopupSortHeroBox;

    private Signal<ResetBoxCommand> _ResetBox;

    private Signal<OnRefreshHeroCompleteCommand> _OnRefreshHeroComplete;

    private Signal<CreateHeroListOnViewCommand> _CreateHeroListOnView;

    private Signal<ChangeTabListCommand> _ChangeTabList;

    private Signal<OnClickHeroInBoxCommand> _OnClickHeroInBox;

    private Signal<OnLoadHeroCommand> _OnLoadHero;

    private Signal<OnLoadHeroCompleteCommand> _OnLoadHeroComplete;

    private Signal<OnDeselectAllHeroCommand> _OnDeselectAllHero;

    private Signal<OnResetHeroCommand> _OnResetHero;

    private Signal<OnRefreshHeroCommand> _OnRefreshHero;

    private Signal<OnSelectDefaultHeroCommand> _OnSelectDefaultHero;

    private Signal<OnHeroListFilterCommand> _OnHeroListFilter;

    private Signal<OnHeroListSortCommand> _OnHeroListSort;

    private Signal<OnHeroListDirectionCommand> _OnHeroListDirection;

    private Signal<OnDisableNormalHeroCommand> _OnDisableNormalHero;

    private Signal<OnEnableNormalHeroCommand> _OnEnableNormalHero;

    private Signal<OnDisableAllHeroCommand> _OnDisableAllHero;

    private Signal<OnEnableAllHeroCommand> _OnEnableAllHero;

    /// <summary>
    /// The constructor only forwards the id, so the instance is unusable for values and commands
    /// until Bind has run.
    /// </summary>
    public HeroBoxViewModelBase(string id) : base(id) {
    }

    /// <summary>
    /// The ...Property accessors return or swap the object itself; replacing it through the setter
    /// leaves anyone still holding the old object reading and writing that old one, and
    /// FillProperties reads the fields directly.
    /// </summary>
    public virtual P<bool> IsShowBadgeNewProperty {
        get { return _IsShowBadgeNewProperty; }
        set { _IsShowBadgeNewProperty = value; }
    }

    public virtual P<int> MaxHeroBoxSlotProperty {
        get { return _MaxHeroBoxSlotProperty; }
        set { _MaxHeroBoxSlotProperty = value; }
    }

    public virtual P<bool> IsShowNumberOfListProperty {
        get { return _IsShowNumberOfListProperty; }
        set { _IsShowNumberOfListProperty = value; }
    }

    public virtual P<bool> IsShowSortGroupProperty {
        get { return _IsShowSortGroupProperty; }
        set { _IsShowSortGroupProperty = value; }
    }

    public virtual P<string> EmptyDescriptionProperty {
        get { return _EmptyDescriptionProperty; }
        set { _EmptyDescriptionProperty = value; }
    }

    /// <summary>
    /// Assigning a new object here does not affect what FillProperties registers if that already
    /// ran, because it registered the field's object at that moment.
    /// </summary>
    public virtual P<ViewModel> ParentModelProperty {
        get { return _ParentModelProperty; }
        set { _ParentModelProperty = value; }
    }

    public virtual P<HeroSortFilter> SortFilterProperty {
        get { return _SortFilterProperty; }
        set { _SortFilterProperty = value; }
    }

    /// <summary>
    /// IsListEmpty and NumberOfHero are stored independently; nothing here keeps them in step, so
    /// setting NumberOfHero to 0 leaves IsListEmpty unchanged unless a caller also sets it.
    /// </summary>
    public virtual P<bool> IsListEmptyProperty {
        get { return _IsListEmptyProperty; }
        set { _IsListEmptyProperty = value; }
    }

    /// <summary>
    /// No range check on this count: NumberOfHero = -1 stores -1 as is.
    /// </summary>
    public virtual P<int> NumberOfHeroProperty {
        get { return _NumberOfHeroProperty; }
        set { _NumberOfHeroProperty = value; }
    }

    public virtual P<string> BoxDescriptionProperty {
        get { return _BoxDescriptionProperty; }
        set { _BoxDescriptionProperty = value; }
    }

    /// <summary>
    /// The plain accessors are a thin pass-through: IsShowBadgeNew = true writes true to Value on
    /// the object held in _IsShowBadgeNewProperty, and reading returns whatever Value holds at that
    /// moment.
    /// </summary>
    public virtual bool IsShowBadgeNew {
        get { return IsShowBadgeNewProperty.Value; }
        set { IsShowBadgeNewProperty.Value = value; }
    }

    /// <summary>
    /// No bounds are applied: MaxHeroBoxSlot = 0 or a negative number is stored unchanged, so
    /// callers must supply a sensible slot count.
    /// </summary>
    public virtual int MaxHeroBoxSlot {
        get { return MaxHeroBoxSlotProperty.Value; }
        set { MaxHeroBoxSlotProperty.Value = value; }
    }

    public virtual bool IsShowNumberOfList {
        get { return IsShowNumberOfListProperty.Value; }
        set { IsShowNumberOfListProperty.Value = value; }
    }

    public virtual bool IsShowSortGroup {
        get { return IsShowSortGroupProperty.Value; }
        set { IsShowSortGroupProperty.Value = value; }
    }

    public virtual string EmptyDescription {
        get { return EmptyDescriptionProperty.Value; }
        set { EmptyDescriptionProperty.Value = value; }
    }

    /// <summary>
    /// Reads go through the virtual ParentModelProperty getter, so a subclass override of that
    /// getter changes what this returns.
    /// </summary>
    public virtual ViewModel ParentModel {
        get { return ParentModelProperty.Value; }
        set { ParentModelProperty.Value = value; }
    }

    public virtual HeroSortFilter SortFilter {
        get { return SortFilterProperty.Value; }
        set { SortFilterProperty.Value = value; }
    }

    public virtual bool IsListEmpty {
        get { return IsListEmptyProperty.Value; }
        set { IsListEmptyProperty.Value = value; }
    }

    public virtual int NumberOfHero {
        get { return NumberOfHeroProperty.Value; }
        set { NumberOfHeroProperty.Value = value; }
    }

    public virtual string BoxDescription {
        get { return BoxDescriptionProperty.Value; }
        set { BoxDescriptionProperty.Value = value; }
    }

    /// <summary>
    /// Signal accessors expose the field directly; setting one to a new Signal reroutes only later
    /// Execute calls, since FillCommands already holds whatever object was there when it ran.
    /// </summary>
    public virtual Signal<ExpandHeroBoxCommand> ExpandHeroBox {
        get { return _ExpandHeroBox; }
        set { _ExpandHeroBox = value; }
    }

    public virtual Signal<OnLoadHeroFromListCommand> OnLoadHeroFromList {
        get { return _OnLoadHeroFromList; }
        set { _OnLoadHeroFromList = value; }
    }

    public virtual Signal<SetColumnOfBoxCommand> SetColumnOfBox {
        get { return _SetColumnOfBox; }
        set { _SetColumnOfBox = value; }
    }

    public virtual Signal<AttachBindingCommand> AttachBinding {
        get { return _AttachBinding; }
        set { _AttachBinding = value; }
    }

    public virtual Signal<CreateHeroListCustomOnViewCommand> CreateHeroListCustomOnView {
        get { return _CreateHeroListCustomOnView; }
        set { _CreateHeroListCustomOnView = value; }
    }

    public virtual Signal<OpenPopupSortHeroBoxCommand> OpenPopupSortHeroBox {
        get { return _OpenPopupSortHeroBox; }
        set { _OpenPopupSortHeroBox = value; }
    }

    public virtual Signal<ResetBoxCommand> ResetBox {
        get { return _ResetBox; }
        set { _ResetBox = value; }
    }

    public virtual Signal<OnRefreshHeroCompleteCommand> OnRefreshHeroComplete {
        get { return _OnRefreshHeroComplete; }
        set { _OnRefreshHeroComplete = value; }
    }

    public virtual Signal<CreateHeroListOnViewCommand> CreateHeroListOnView {
        get { return _CreateHeroListOnView; }
        set { _CreateHeroListOnView = value; }
    }

    public virtual Signal<ChangeTabListCommand> ChangeTabList {
        get { return _ChangeTabList; }
        set { _ChangeTabList = value; }
    }

    public virtual Signal<OnClickHeroInBoxCommand> OnClickHeroInBox {
        get { return _OnClickHeroInBox; }
        set { _OnClickHeroInBox = value; }
    }

    public virtual Signal<OnLoadHeroCommand> OnLoadHero {
        get { return _OnLoadHero; }
        set { _OnLoadHero = value; }
    }

    public virtual Signal<OnLoadHeroCompleteCommand> OnLoadHeroComplete {
        get { return _OnLoadHeroComplete; }
        set { _OnLoadHeroComplete = value; }
    }

    public virtual Signal<OnDeselectAllHeroCommand> OnDeselectAllHero {
        get { return _OnDeselectAllHero; }
        set { _OnDeselectAllHero = value; }
    }

    public virtual Signal<OnResetHeroCommand> OnResetHero {
        get { return _OnResetHero; }
        set { _OnResetHero = value; }
    }

    public virtual Signal<OnRefreshHeroCommand> OnRefreshHero {
        get { return _OnRefreshHero; }
        set { _OnRefreshHero = value; }
    }

    public virtual Signal<OnSelectDefaultHeroCommand> OnSelectDefaultHero {
        get { return _OnSelectDefaultHero; }
        set { _OnSelectDefaultHero = value; }
    }

    public virtual Signal<OnHeroListFilterCommand> OnHeroListFilter {
        get { return _OnHeroListFilter; }
        set { _OnHeroListFilter = value; }
    }

    public virtual Signal<OnHeroListSortCommand> OnHeroListSort {
        get { return _OnHeroListSort; }
        set { _OnHeroListSort = value; }
    }

    public virtual Signal<OnHeroListDirectionCommand> OnHeroListDirection {
        get { return _OnHeroListDirection; }
        set { _OnHeroListDirection = value; }
    }

    public virtual Signal<OnDisableNormalHeroCommand> OnDisableNormalHero {
        get { return _OnDisableNormalHero; }
        set { _OnDisableNormalHero = value; }
    }

    public virtual Signal<OnEnableNormalHeroCommand> OnEnableNormalHero {
        get { return _OnEnableNormalHero; }
        set { _OnEnableNormalHero = value; }
    }

    public virtual Signal<OnDisableAllHeroCommand> OnDisableAllHero {
        get { return _OnDisableAllHero; }
        set { _OnDisableAllHero = value; }
    }

    public virtual Signal<OnEnableAllHeroCommand> OnEnableAllHero {
        get { return _OnEnableAllHero; }
        set { _OnEnableAllHero = value; }
    }

    /// <summary>
    /// Creates every signal and value object, replacing any object set earlier through the public
    /// setters; calling it again installs fresh objects, so anything holding the earlier ones no
    /// longer sees updates made through this instance.
    /// </summary>
    public override void Bind() {
        // The base class binds first, so its own setup is finished before any object of this class
        // exists.
        base.Bind();
        // Each Signal receives this view model, binding every command channel to this instance.
        ExpandHeroBox = new Signal<ExpandHeroBoxCommand>(this);
        OnLoadHeroFromList = new Signal<OnLoadHeroFromListCommand>(this);
        SetColumnOfBox = new Signal<SetColumnOfBoxCommand>(this);
        AttachBinding = new Signal<AttachBindingCommand>(this);
        CreateHeroListCustomOnView = new Signal<CreateHeroListCustomOnViewCommand>(this);
        OpenPopupSortHeroBox = new Signal<OpenPopupSortHeroBoxCommand>(this);
        ResetBox = new Signal<ResetBoxCommand>(this);
        OnRefreshHeroComplete = new Signal<OnRefreshHeroCompleteCommand>(this);
        CreateHeroListOnView = new Signal<CreateHeroListOnViewCommand>(this);
        ChangeTabList = new Signal<ChangeTabListCommand>(this);
        OnClickHeroInBox = new Signal<OnClickHeroInBoxCommand>(this);
        OnLoadHero = new Signal<OnLoadHeroCommand>(this);
        OnLoadHeroComplete = new Signal<OnLoadHeroCompleteCommand>(this);
        OnDeselectAllHero = new Signal<OnDeselectAllHeroCommand>(this);
        OnResetHero = new Signal<OnResetHeroCommand>(this);
        OnRefreshHero = new Signal<OnRefreshHeroCommand>(this);
        OnSelectDefaultHero = new Signal<OnSelectDefaultHeroCommand>(this);
        OnHeroListFilter = new Signal<OnHeroListFilterCommand>(this);
        OnHeroListSort = new Signal<OnHeroListSortCommand>(this);
        OnHeroListDirection = new Signal<OnHeroListDirectionCommand>(this);
        OnDisableNormalHero = new Signal<OnDisableNormalHeroCommand>(this);
        OnEnableNormalHero = new Signal<OnEnableNormalHeroCommand>(this);
        OnDisableAllHero = new Signal<OnDisableAllHeroCommand>(this);
        OnEnableAllHero = new Signal<OnEnableAllHeroCommand>(this);
        // The name string is the only label given to each value object here; it equals the plain
        // accessor name, and a rename should keep the two matched.
        _IsShowBadgeNewProperty = new P<bool>(this, "IsShowBadgeNew");
        _MaxHeroBoxSlotProperty = new P<int>(this, "MaxHeroBoxSlot");
        _IsShowNumberOfListProperty = new P<bool>(this, "IsShowNumberOfList");
        _IsShowSortGroupProperty = new P<bool>(this, "IsShowSortGroup");
        _EmptyDescriptionProperty = new P<string>(this, "EmptyDescription");
        // Starts with no parent assigned until a caller sets ParentModel after Bind.
        _ParentModelProperty = new P<ViewModel>(this, "ParentModel");
        _SortFilterProperty = new P<HeroSortFilter>(this, "SortFilter");
        _IsListEmptyProperty = new P<bool>(this, "IsListEmpty");
        _NumberOfHeroProperty = new P<int>(this, "NumberOfHero");
        _BoxDescriptionProperty = new P<string>(this, "BoxDescription");
    }

    /// <summary>
    /// Each call pushes a new ExpandHeroBoxCommand, so two calls deliver two separate command
    /// objects rather than one reused object.
    /// </summary>
    public virtual void ExecuteExpandHeroBox() {
        ExpandHeroBox.OnNext(new ExpandHeroBoxCommand());
    }

    public virtual void ExecuteOnLoadHeroFromList() {
        OnLoadHeroFromList.OnNext(new OnLoadHeroFromListCommand());
    }

    /// <summary>
    /// The int goes into Argument unchanged: ExecuteSetColumnOfBox(3) pushes a
    /// SetColumnOfBoxCommand whose Argument is 3, and FillCommands lists this command with
    /// ParameterType int.
    /// </summary>
    public virtual void ExecuteSetColumnOfBox(int argument) {
        SetColumnOfBox.OnNext(new SetColumnOfBoxCommand() {Argument = argument});
    }

    /// <summary>
    /// Wraps the ViewModel argument, null included, into AttachBindingCommand.Argument and pushes
    /// it on AttachBinding.
    /// </summary>
    public virtual void ExecuteAttachBinding(ViewModel argument) {
        AttachBinding.OnNext(new AttachBindingCommand() {Argument = argument});
    }

    public virtual void ExecuteCreateHeroListCustomOnView() {
        CreateHeroListCustomOnView.OnNext(new CreateHeroListCustomOnViewCommand());
    }

    /// <summary>
    /// The HeroSortFilter passed in is placed on the command as is, not copied here, so handlers
    /// see the caller's object.
    /// </summary>
    public virtual void ExecuteOpenPopupSortHeroBox(HeroSortFilter argument) {
        OpenPopupSortHeroBox.OnNext(new OpenPopupSortHeroBoxCommand() {Argument = argument});
    }

    public virtual void ExecuteResetBox() {
        ResetBox.OnNext(new ResetBoxCommand());
    }

    public virtual void ExecuteOnRefreshHeroComplete() {
        OnRefreshHeroComplete.OnNext(new OnRefreshHeroCompleteCommand());
    }

    public virtual void ExecuteCreateHeroListOnView() {
        CreateHeroListOnView.OnNext(new CreateHeroListOnViewCommand());
    }

    public virtual void ExecuteChangeTabList() {
        ChangeTabList.OnNext(new ChangeTabListCommand());
    }

    /// <summary>
    /// Carries the clicked HeroIconViewModel as Argument; this and AttachBinding are the two
    /// commands whose argument is a view model.
    /// </summary>
    public virtual void ExecuteOnClickHeroInBox(HeroIconViewModel argument) {
        OnClickHeroInBox.OnNext(new OnClickHeroInBoxCommand() {Argument = argument});
    }

    public virtual void ExecuteOnLoadHero() {
        OnLoadHero.OnNext(new OnLoadHeroCommand());
    }

    public virtual void ExecuteOnLoadHeroComplete() {
        OnLoadHeroComplete.OnNext(new OnLoadHeroCompleteCommand());
    }

    public virtual void ExecuteOnDeselectAllHero() {
        OnDeselectAllHero.OnNext(new OnDeselectAllHeroCommand());
    }

    public virtual void ExecuteOnResetHero() {
        OnResetHero.OnNext(new OnResetHeroCommand());
    }

    public virtual void ExecuteOnRefreshHero() {
        OnRefreshHero.OnNext(new OnRefreshHeroCommand());
    }

    public virtual void ExecuteOnSelectDefaultHero() {
        OnSelectDefaultHero.OnNext(new OnSelectDefaultHeroCommand());
    }

    /// <summary>
    /// Filter, sort and direction are three separate commands, each with its own argument type
    /// (HeroType, HeroSortType, SortDirection), so changing all three pushes three command objects
    /// in call order.
    /// </summary>
    public virtual void ExecuteOnHeroListFilter(HeroType argument) {
        OnHeroListFilter.OnNext(new OnHeroListFilterCommand() {Argument = argument});
    }

    public virtual void ExecuteOnHeroListSort(HeroSortType argument) {
        OnHeroListSort.OnNext(new OnHeroListSortCommand() {Argument = argument});
    }

    public virtual void ExecuteOnHeroListDirection(SortDirection argument) {
        OnHeroListDirection.OnNext(new OnHeroListDirectionCommand() {Argument = argument});
    }

    /// <summary>
    /// Disable and enable of normal and of all heroes are four separate signals; nothing here stops
    /// a caller from pushing disable and enable back to back.
    /// </summary>
    public virtual void ExecuteOnDisableNormalHero() {
        OnDisableNormalHero.OnNext(new OnDisableNormalHeroCommand());
    }

    public virtual void ExecuteOnEnableNormalHero() {
        OnEnableNormalHero.OnNext(new OnEnableNormalHeroCommand());
    }

    public virtual void ExecuteOnDisableAllHero() {
        OnDisableAllHero.OnNext(new OnDisableAllHeroCommand());
    }

    public virtual void ExecuteOnEnableAllHero() {
        OnEnableAllHero.OnNext(new OnEnableAllHeroCommand());
    }

    /// <summary>
    /// Lists the same signal objects Bind created, so it must run after Bind; each name string and
    /// ParameterType describes one command, typeof(void) marking those with no Argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // The name string equals the member name; keep them matched on a rename, since nothing
        // here checks it.
        list.Add(new ViewModelCommandInfo("ExpandHeroBox", ExpandHeroBox) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnLoadHeroFromList", OnLoadHeroFromList) {ParameterType = typeof(void)});
        // Seven commands declare a real parameter type, and each must match the Argument type its
        // ExecuteX method sets: int here, matching ExecuteSetColumnOfBox(int).
        list.Add(new ViewModelCommandInfo("SetColumnOfBox", SetColumnOfBox) {ParameterType = typeof(int)});
        list.Add(new ViewModelCommandInfo("AttachBinding", AttachBinding) {ParameterType = typeof(ViewModel)});
        list.Add(new ViewModelCommandInfo("CreateHeroListCustomOnView", CreateHeroListCustomOnView) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenPopupSortHeroBox", OpenPopupSortHeroBox) {ParameterType = typeof(HeroSortFilter)});
        list.Add(new ViewModelCommandInfo("ResetBox", ResetBox) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnRefreshHeroComplete", OnRefreshHeroComplete) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("CreateHeroListOnView", CreateHeroListOnView) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ChangeTabList", ChangeTabList) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnClickHeroInBox", OnClickHeroInBox) {ParameterType = typeof(HeroIconViewModel)});
        list.Add(new ViewModelCommandInfo("OnLoadHero", OnLoadHero) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnLoadHeroComplete", OnLoadHeroComplete) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnDeselectAllHero", OnDeselectAllHero) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnResetHero", OnResetHero) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnRefreshHero", OnRefreshHero) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnSelectDefaultHero", OnSelectDefaultHero) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnHeroListFilter", OnHeroListFilter) {ParameterType = typeof(HeroType)});
        list.Add(new ViewModelCommandInfo("OnHeroListSort", OnHeroListSort) {ParameterType = typeof(HeroSortType)});
        list.Add(new ViewModelCommandInfo("OnHeroListDirection", OnHeroListDirection) {ParameterType = typeof(SortDirection)});
        list.Add(new ViewModelCommandInfo("OnDisableNormalHero", OnDisableNormalHero) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnEnableNormalHero", OnEnableNormalHero) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnDisableAllHero", OnDisableAllHero) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnEnableAllHero", OnEnableAllHero) {ParameterType = typeof(void)});
    }

    /// <summary>
    /// Registers the ten value objects from their fields, so it must run after Bind; the four
    /// booleans after each object are the only per-property settings given here.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Nine of the ten entries pass all four flags as false.
        list.Add(new ViewModelPropertyInfo(_IsShowBadgeNewProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MaxHeroBoxSlotProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsShowNumberOfListProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsShowSortGroupProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EmptyDescriptionProperty, false, false, false, false));
        // The first flag is true only here, for the one property typed as ViewModel.
        list.Add(new ViewModelPropertyInfo(_ParentModelProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SortFilterProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsListEmptyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NumberOfHeroProperty, false, false, false, false));
        // The base list goes first, then these ten in field order; a new value field needs its own
        // line here as well as its creation in Bind.
        list.Add(new ViewModelPropertyInfo(_BoxDescriptionProperty, false, false, false, false));
    }
}
