/*
 * Holds the state of an icon selection popup: selected and current icon ids, a
 * GuildScreenViewModel reference, a stored Action, an IconPopupType, and a ListIcon collection of
 * SelectIconItemViewModel entries, plus five argument-free signals. Bind creates every signal,
 * property and the collection. The value accessors and Execute methods dereference these objects,
 * so they fail with NullReferenceException before Bind. Consumers drive the popup through the
 * Execute methods, each pushing a fresh command object through its signal, and observe the
 * properties for changes; FillCommands and FillProperties publish the same members in declaration
 * order.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class GuildIconPopupViewModelBase : ViewModel {
    
    /// <summary>
    /// SelectedIcon and CurrentIcon are separate properties, so one can change without touching the
    /// other until code sets it.
    /// </summary>
    P<long> _SelectedIconProperty;
    P<GuildScreenViewModel> _GuildScreenProperty;
    P<long> _CurrentIconProperty;
    P<Action> _CallbackOkProperty;
    P<IconPopupType> _PopupTypeProperty;
    ModelCollection<SelectIconItemViewModel> _ListIcon;
    Signal<HidePopUpCommand> _HidePopUp;
    Signal<OnOkCommand> _OnOk;
    Signal<UpdateCurrentIconCommand> _UpdateCurrentIcon;
    Signal<OnCancelCommand> _OnCancel;
    Signal<UpdateUiCommand> _UpdateUi;
    public GuildIconPopupViewModelBase(string id) : base(id) {
    }
    public virtual P<long> SelectedIconProperty
    {
        get { return _SelectedIconProperty; }
        set { _SelectedIconProperty = value; }
    }
    public virtual P<GuildScreenViewModel> GuildScreenProperty
    {
        get { return _GuildScreenProperty; }
        set { _GuildScreenProperty = value; }
    }
    public virtual P<long> CurrentIconProperty
    {
        get { return _CurrentIconProperty; }
        set { _CurrentIconProperty = value; }
    }
    public virtual P<Action> CallbackOkProperty
    {
        get { return _CallbackOkProperty; }
        set { _CallbackOkProperty = value; }
    }
    public virtual P<IconPopupType> PopupTypeProperty
    {
        get { return _PopupTypeProperty; }
        set { _PopupTypeProperty = value; }
    }
    /// <summary>
    /// Reads and writes pass through SelectedIconProperty.Value; if SelectedIconProperty itself is
    /// replaced, observers subscribed to the old object do not see later changes.
    /// </summary>
    public virtual long SelectedIcon
    {
        get { return SelectedIconProperty.Value; }
        set { SelectedIconProperty.Value = value; }
    }
    public virtual GuildScreenViewModel GuildScreen
    {
        get { return GuildScreenProperty.Value; }
        set { GuildScreenProperty.Value = value; }
    }
    public virtual long CurrentIcon
    {
        get { return CurrentIconProperty.Value; }
        set { CurrentIconProperty.Value = value; }
    }
    /// <summary>
    /// Stored only; this class never invokes CallbackOk.
    /// </summary>
    public virtual Action CallbackOk
    {
        get { return CallbackOkProperty.Value; }
        set { CallbackOkProperty.Value = value; }
    }
    public virtual IconPopupType PopupType
    {
        get { return PopupTypeProperty.Value; }
        set { PopupTypeProperty.Value = value; }
    }
    /// <summary>
    /// Bind assigns a new collection instance, so observers of an earlier ListIcon keep the old
    /// one.
    /// </summary>
    public virtual ModelCollection<SelectIconItemViewModel> ListIcon
    {
        get { return _ListIcon; }
        set { _ListIcon = value; }
    }
    public virtual Signal<HidePopUpCommand> HidePopUp
    {
        get { return _HidePopUp; }
        set { _HidePopUp = value; }
    }
    public virtual Signal<OnOkCommand> OnOk
    {
        get { return _OnOk; }
        set { _OnOk = value; }
    }
    public virtual Signal<UpdateCurrentIconCommand> UpdateCurrentIcon
    {
        get { return _UpdateCurrentIcon; }
        set { _UpdateCurrentIcon = value; }
    }
    public virtual Signal<OnCancelCommand> OnCancel
    {
        get { return _OnCancel; }
        set { _OnCancel = value; }
    }
    public virtual Signal<UpdateUiCommand> UpdateUi
    {
        get { return _UpdateUi; }
        set { _UpdateUi = value; }
    }
    public override void Bind() {
        base.Bind();
        // Signals go through the virtual setters; the properties and collection below are assigned
        // to fields directly and bypass any overridden setters.
        HidePopUp = new Signal<HidePopUpCommand>(this);
        OnOk = new Signal<OnOkCommand>(this);
        UpdateCurrentIcon = new Signal<UpdateCurrentIconCommand>(this);
        OnCancel = new Signal<OnCancelCommand>(this);
        UpdateUi = new Signal<UpdateUiCommand>(this);
        _SelectedIconProperty = new P<long>(this,"SelectedIcon");
        _GuildScreenProperty = new P<GuildScreenViewModel>(this,"GuildScreen");
        _CurrentIconProperty = new P<long>(this,"CurrentIcon");
        _CallbackOkProperty = new P<Action>(this,"CallbackOk");
        _PopupTypeProperty = new P<IconPopupType>(this,"PopupType");
        _ListIcon = new ModelCollection<SelectIconItemViewModel>(this,"ListIcon");
    }
    public virtual void ExecuteHidePopUp() {
        HidePopUp.OnNext(new HidePopUpCommand());
    }
    /// <summary>
    /// Sends a new OnOkCommand per call to OnOk's observers; the command carries no data of its
    /// own.
    /// </summary>
    public virtual void ExecuteOnOk() {
        OnOk.OnNext(new OnOkCommand());
    }
    /// <summary>
    /// Same shape as the other Execute methods: a fresh UpdateCurrentIconCommand goes to
    /// UpdateCurrentIcon.
    /// </summary>
    public virtual void ExecuteUpdateCurrentIcon() {
        UpdateCurrentIcon.OnNext(new UpdateCurrentIconCommand());
    }
    public virtual void ExecuteOnCancel() {
        OnCancel.OnNext(new OnCancelCommand());
    }
    public virtual void ExecuteUpdateUi() {
        UpdateUi.OnNext(new UpdateUiCommand());
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // Five entries, all marked with typeof(void) as taking no argument, read through the
        // virtual signal getters.
        list.Add(new ViewModelCommandInfo("HidePopUp", HidePopUp) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("OnOk", OnOk) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("UpdateCurrentIcon", UpdateCurrentIcon) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("OnCancel", OnCancel) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("UpdateUi", UpdateUi) { ParameterType = typeof(void) });
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_SelectedIconProperty, false, false, false, false));
        // The first flag is set for the view-model reference and the collection; only the
        // collection also sets the second flag.
        list.Add(new ViewModelPropertyInfo(_GuildScreenProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentIconProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CallbackOkProperty, false, false, false, false));
        // PopupType is the only entry with the third flag set.
        list.Add(new ViewModelPropertyInfo(_PopupTypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_ListIcon, true, true, false, false));
    }
}
