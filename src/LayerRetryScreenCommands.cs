/*
 * Retry pop-up commands: ShowRetryCommand carries an OpenRetryPopupCommand, and ClickRetryCommand
 * carries nothing.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class ShowRetryCommand : ViewModelCommand
{

    private OpenRetryPopupCommand _Argument;

    public OpenRetryPopupCommand Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
public class ClickRetryCommand : ViewModelCommand
{

}
