/*
 * Input pop-up view model with one observable string, Data, and three signals. ShowInput carries
 * an OpenInputPopupCommand, while LoadDefaultData and SubmitInput take no argument. Bind creates
 * the signals and the Data property after the base binding, and the Execute methods and the Data
 * wrapper dereference them, so Bind must come first. The subclass adds an Enter callback taking a
 * string and a ClearAfterCall flag, which this class does not read.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class InputPopupSystemViewModelBase : PopupSystemViewModel
{
    private P<string> _DataProperty;

    private Signal<ShowInputCommand> _ShowInput;

    private Signal<LoadDefaultDataCommand> _LoadDefaultData;

    private Signal<SubmitInputCommand> _SubmitInput;

    public InputPopupSystemViewModelBase(string id)
        : base(id)
    {

    }

    public virtual P<string> DataProperty
    {
        get
        {
            return _DataProperty;
        }
        set
        {
            _DataProperty = value;
        }
    }

    /// <summary>
    /// Forwards to DataProperty.Value, so reading or writing Data before Bind throws.
    /// </summary>
    public virtual string Data
    {
        get
        {
            return DataProperty.Value;
        }
        set
        {
            DataProperty.Value = value;
        }
    }

    public virtual Signal<ShowInputCommand> ShowInput
    {
        get
        {
            return _ShowInput;
        }
        set
        {
            _ShowInput = value;
        }
    }

    public virtual Signal<LoadDefaultDataCommand> LoadDefaultData
    {
        get
        {
            return _LoadDefaultData;
        }
        set
        {
            _LoadDefaultData = value;
        }
    }

    public virtual Signal<SubmitInputCommand> SubmitInput
    {
        get
        {
            return _SubmitInput;
        }
        set
        {
            _SubmitInput = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        ShowInput = new Signal<ShowInputCommand>(this);
        LoadDefaultData = new Signal<LoadDefaultDataCommand>(this);
        SubmitInput = new Signal<SubmitInputCommand>(this);
        // Set on the field directly, bypassing the virtual DataProperty setter; the name "Data"
        // matches the string wrapper.
        _DataProperty = new P<string>(this, "Data");
    }

    public virtual void ExecuteShowInput(OpenInputPopupCommand argument)
    {
        ShowInput.OnNext(new ShowInputCommand() { Argument = argument });
    }

    public virtual void ExecuteLoadDefaultData()
    {
        LoadDefaultData.OnNext(new LoadDefaultDataCommand());
    }

    public virtual void ExecuteSubmitInput()
    {
        SubmitInput.OnNext(new SubmitInputCommand());
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ShowInput", ShowInput) { ParameterType = typeof(OpenInputPopupCommand) });
        // typeof(void) marks the two argument-free commands, matching their parameterless Execute
        // methods.
        list.Add(new ViewModelCommandInfo("LoadDefaultData", LoadDefaultData) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("SubmitInput", SubmitInput) { ParameterType = typeof(void) });
    }

    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_DataProperty, false, false, false, false));
    }
}
public class InputPopupSystemViewModel : InputPopupSystemViewModelBase
{


    /// <summary>
    /// Enter starts null, and ClearAfterCall defaults to false.
    /// </summary>
    public Action<string> Enter = null;
    public bool ClearAfterCall;
    public InputPopupSystemViewModel(string id)
        : base(id)
    {



    }
}
