/*
 * Concrete help menu view model; its state and signal come from HelpMenuViewModelBase.
 */
using uFrame.MVVM.ViewModels;
using UniRx;


public class HelpMenuViewModel : HelpMenuViewModelBase
{
    public HelpMenuViewModel(string id) : base(id)
    {
    }
}
