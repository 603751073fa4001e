/*
 * Command wrapping the OpenAlertPopupCommand that ExecuteShowAlert pushes through the ShowAlert
 * signal.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class ShowAlertCommand : ViewModelCommand
{

    private OpenAlertPopupCommand _Argument;

    public OpenAlertPopupCommand Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
