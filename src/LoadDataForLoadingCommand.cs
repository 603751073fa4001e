/*
 * Command whose only data is a LoadingBattleType held in its Argument property.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoadDataForLoadingCommand : ViewModelCommand
{

    private LoadingBattleType _Argument;


    public LoadingBattleType Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
