/*
 * Passes its id straight to the base view model and adds no members of its own.
 */
using uFrame.MVVM.ViewModels;


public class ArenaBattleHeaderViewModel : ArenaBattleHeaderViewModelBase
{
    public ArenaBattleHeaderViewModel(string id) : 
            base(id)
    {
    }
}
