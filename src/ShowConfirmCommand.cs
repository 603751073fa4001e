/*
 * Command wrapping the OpenConfirmPopupCommand that ExecuteShowConfirm pushes through the
 * ShowConfirm signal.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class ShowConfirmCommand : ViewModelCommand
{

    private OpenConfirmPopupCommand _Argument;

    public OpenConfirmPopupCommand Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
