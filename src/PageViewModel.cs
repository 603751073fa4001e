/*
 * Concrete page view model; its state and commands all come from PageViewModelBase.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;



public class PageViewModel : PageViewModelBase
{

    public PageViewModel(string id) : 
            base(id)
    {
    }
}
