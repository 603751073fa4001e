/*
 * Input pop-up commands: ShowInputCommand carries the OpenInputPopupCommand passed to
 * ExecuteShowInput, while LoadDefaultDataCommand and SubmitInputCommand carry no data.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class ShowInputCommand : ViewModelCommand
{

    private OpenInputPopupCommand _Argument;

    public OpenInputPopupCommand Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
public class LoadDefaultDataCommand : ViewModelCommand
{

}
public class SubmitInputCommand : ViewModelCommand
{

}
