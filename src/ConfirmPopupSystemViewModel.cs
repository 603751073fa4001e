/*
 * Confirm pop-up view model with two observable strings, TextNo and TextYes, and three signals.
 * ConfirmYes and ConfirmNo take no argument, and ShowConfirm carries an OpenConfirmPopupCommand.
 * Bind creates all five after the base binding, and the string wrappers and Execute methods
 * dereference them, so Bind must run first. FillCommands and FillProperties add them to the base
 * lists with their names and parameter types. The concrete subclass adds CallbackYes and
 * CallbackNo actions, which this class itself never calls.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class ConfirmPopupSystemViewModelBase : PopupSystemViewModel
{
    private P<string> _TextNoProperty;

    private P<string> _TextYesProperty;

    private Signal<ConfirmYesCommand> _ConfirmYes;

    private Signal<ConfirmNoCommand> _ConfirmNo;

    private Signal<ShowConfirmCommand> _ShowConfirm;

    public ConfirmPopupSystemViewModelBase(string id)
        : base(id)
    {

    }

    public virtual P<string> TextNoProperty
    {
        get
        {
            return _TextNoProperty;
        }
        set
        {
            _TextNoProperty = value;
        }
    }

    public virtual P<string> TextYesProperty
    {
        get
        {
            return _TextYesProperty;
        }
        set
        {
            _TextYesProperty = value;
        }
    }

    /// <summary>
    /// Reads and writes go through TextNoProperty.Value, so this throws until Bind has created the
    /// property; TextYes below works the same way.
    /// </summary>
    public virtual string TextNo
    {
        get
        {
            return TextNoProperty.Value;
        }
        set
        {
            TextNoProperty.Value = value;
        }
    }

    public virtual string TextYes
    {
        get
        {
            return TextYesProperty.Value;
        }
        set
        {
            TextYesProperty.Value = value;
        }
    }

    public virtual Signal<ConfirmYesCommand> ConfirmYes
    {
        get
        {
            return _ConfirmYes;
        }
        set
        {
            _ConfirmYes = value;
        }
    }

    public virtual Signal<ConfirmNoCommand> ConfirmNo
    {
        get
        {
            return _ConfirmNo;
        }
        set
        {
            _ConfirmNo = value;
        }
    }

    public virtual Signal<ShowConfirmCommand> ShowConfirm
    {
        get
        {
            return _ShowConfirm;
        }
        set
        {
            _ShowConfirm = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        // Signals are assigned through the virtual setters, so an override of ConfirmYes,
        // ConfirmNo or ShowConfirm sees these instances.
        ConfirmYes = new Signal<ConfirmYesCommand>(this);
        ConfirmNo = new Signal<ConfirmNoCommand>(this);
        ShowConfirm = new Signal<ShowConfirmCommand>(this);
        // Unlike the signals, the properties are written to the backing fields directly, bypassing
        // any override of the virtual property setters; each name matches its string wrapper.
        _TextNoProperty = new P<string>(this, "TextNo");
        _TextYesProperty = new P<string>(this, "TextYes");
    }

    public virtual void ExecuteConfirmYes()
    {
        ConfirmYes.OnNext(new ConfirmYesCommand());
    }

    public virtual void ExecuteConfirmNo()
    {
        ConfirmNo.OnNext(new ConfirmNoCommand());
    }

    public virtual void ExecuteShowConfirm(OpenConfirmPopupCommand argument)
    {
        ShowConfirm.OnNext(new ShowConfirmCommand() { Argument = argument });
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // typeof(void) marks these two as argument-free, matching ExecuteConfirmYes and
        // ExecuteConfirmNo.
        list.Add(new ViewModelCommandInfo("ConfirmYes", ConfirmYes) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ConfirmNo", ConfirmNo) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ShowConfirm", ShowConfirm) { ParameterType = typeof(OpenConfirmPopupCommand) });
    }

    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_TextNoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TextYesProperty, false, false, false, false));
    }
}
public class ConfirmPopupSystemViewModel : ConfirmPopupSystemViewModelBase
{


    /// <summary>
    /// Both callbacks start as null, so anything invoking them has to check first.
    /// </summary>
    public Action CallbackYes;

    public Action CallbackNo;

    public ConfirmPopupSystemViewModel(string id)
        : base(id)
    {



    }
}
