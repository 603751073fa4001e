/*
 * Holds a confirmation popup's reactive state: a cost, two icon ids and a stored Action, plus No
 * and Yes signals. Bind creates every P<T> and Signal; before it runs they are null, so the value
 * accessors and Execute methods throw. Callers use ExecuteYes or ExecuteNo to push a fresh command
 * to observers, and FillCommands and FillProperties publish the same members to the framework.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class GuildConfirmIconPopupViewModelBase : ViewModel {
    
    /// <summary>
    /// Each backing field stays null until Bind builds it with its name string.
    /// </summary>
    P<int> _CostProperty;
    P<long> _Icon2Property;
    P<Action> _OnYesActionProperty;
    P<long> _Icon1Property;
    Signal<NoCommand> _No;
    Signal<YesCommand> _Yes;
    public GuildConfirmIconPopupViewModelBase(string id) : base(id) {
    }
    public virtual P<int> CostProperty
    {
        get { return _CostProperty; }
        set { _CostProperty = value; }
    }
    public virtual P<long> Icon2Property
    {
        get { return _Icon2Property; }
        set { _Icon2Property = value; }
    }
    public virtual P<Action> OnYesActionProperty
    {
        get { return _OnYesActionProperty; }
        set { _OnYesActionProperty = value; }
    }
    public virtual P<long> Icon1Property
    {
        get { return _Icon1Property; }
        set { _Icon1Property = value; }
    }
    /// <summary>
    /// Reads and writes go through CostProperty.Value, so they throw NullReferenceException before
    /// Bind.
    /// </summary>
    public virtual int Cost
    {
        get { return CostProperty.Value; }
        set { CostProperty.Value = value; }
    }
    public virtual long Icon2
    {
        get { return Icon2Property.Value; }
        set { Icon2Property.Value = value; }
    }
    /// <summary>
    /// The Action is only stored and observed here; nothing in this class invokes it.
    /// </summary>
    public virtual Action OnYesAction
    {
        get { return OnYesActionProperty.Value; }
        set { OnYesActionProperty.Value = value; }
    }
    public virtual long Icon1
    {
        get { return Icon1Property.Value; }
        set { Icon1Property.Value = value; }
    }
    public virtual Signal<NoCommand> No
    {
        get { return _No; }
        set { _No = value; }
    }
    public virtual Signal<YesCommand> Yes
    {
        get { return _Yes; }
        set { _Yes = value; }
    }
    public override void Bind() {
        base.Bind();
        // Signals are assigned through the virtual setters, while the P<T> fields below are
        // assigned directly, so an overridden property setter is not called here.
        No = new Signal<NoCommand>(this);
        Yes = new Signal<YesCommand>(this);
        _CostProperty = new P<int>(this,"Cost");
        _Icon2Property = new P<long>(this,"Icon2");
        _OnYesActionProperty = new P<Action>(this,"OnYesAction");
        _Icon1Property = new P<long>(this,"Icon1");
    }
    public virtual void ExecuteNo() {
        No.OnNext(new NoCommand());
    }
    /// <summary>
    /// Each call sends a new YesCommand instance to the Yes signal's observers.
    /// </summary>
    public virtual void ExecuteYes() {
        Yes.OnNext(new YesCommand());
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // typeof(void) records that the command takes no argument; signals are read through the
        // virtual getters, so they are null if Bind has not run.
        list.Add(new ViewModelCommandInfo("No", No) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Yes", Yes) { ParameterType = typeof(void) });
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // All four flags are false for every entry in this class.
        list.Add(new ViewModelPropertyInfo(_CostProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Icon2Property, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_OnYesActionProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Icon1Property, false, false, false, false));
    }
}
