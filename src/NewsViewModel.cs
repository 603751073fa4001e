/*
 * Concrete news view model; its state and commands all come from NewsViewModelBase.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;



public class NewsViewModel : NewsViewModelBase
{

    public NewsViewModel(string id) : 
            base(id)
    {
    }
}
