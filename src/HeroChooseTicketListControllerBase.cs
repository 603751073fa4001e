/*
 * Controller for HeroChooseTicketListViewModel built on HeroListController. It adds no commands of
 * its own: InitializeHeroChooseTicketList is an empty hook, and any command bindings come from the
 * parent's Initialize.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroChooseTicketListControllerBase : HeroListController
{
    
    public HeroChooseTicketListControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException if the view model is not a
        // HeroChooseTicketListViewModel.
        this.InitializeHeroChooseTicketList(((HeroChooseTicketListViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroChooseTicketListViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroChooseTicketList(HeroChooseTicketListViewModel viewModel)
    {
    }
}
