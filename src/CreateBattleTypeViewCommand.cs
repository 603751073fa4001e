/*
 * Carries the BattleViewModel passed to BattleTypeManagerViewModelBase.ExecuteCreateBattleTypeView
 * in its Argument property.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CreateBattleTypeViewCommand : ViewModelCommand
{

    private BattleViewModel _Argument;


    public BattleViewModel Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
