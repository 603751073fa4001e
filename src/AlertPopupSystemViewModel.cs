/*
 * Alert pop-up view model. Bind creates the ShowAlert signal. ExecuteShowAlert wraps an
 * OpenAlertPopupCommand in a ShowAlertCommand and pushes it through that signal. FillCommands
 * lists the signal as "ShowAlert" with that argument type. Bind must run before ExecuteShowAlert,
 * because the signal field is null until Bind assigns it.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class AlertPopupSystemViewModelBase : PopupSystemViewModel
{
    private Signal<ShowAlertCommand> _ShowAlert;

    public AlertPopupSystemViewModelBase(string id)
        : base(id)
    {

    }

    public virtual Signal<ShowAlertCommand> ShowAlert
    {
        get
        {
            return _ShowAlert;
        }
        set
        {
            _ShowAlert = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        ShowAlert = new Signal<ShowAlertCommand>(this);
    }

    public virtual void ExecuteShowAlert(OpenAlertPopupCommand argument)
    {
        // The argument is passed through unchanged, so a null argument is wrapped as null rather
        // than rejected.
        ShowAlert.OnNext(new ShowAlertCommand() { Argument = argument });
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ShowAlert", ShowAlert) { ParameterType = typeof(OpenAlertPopupCommand) });
    }

    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
public class AlertPopupSystemViewModel : AlertPopupSystemViewModelBase
{


    public AlertPopupSystemViewModel(string id)
        : base(id)
    {



    }
}
