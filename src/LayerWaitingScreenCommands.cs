/*
 * Commands that wrap the request for the waiting and loading pop-ups. ShowWaitingCommand holds an
 * OpenWaitingPopupCommand and ShowLoadingCommand an OpenLoadingPopupCommand, each exposed as
 * Argument.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class ShowWaitingCommand : ViewModelCommand
{

    private OpenWaitingPopupCommand _Argument;

    public OpenWaitingPopupCommand Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}


public class ShowLoadingCommand : ViewModelCommand
{

    private OpenLoadingPopupCommand _Argument;

    public OpenLoadingPopupCommand Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
