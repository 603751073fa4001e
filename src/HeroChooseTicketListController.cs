/*
 * Passes the ticket-list view model straight to the base initializer, adding no behavior of its
 * own.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroChooseTicketListController : HeroChooseTicketListControllerBase
{
    public override void InitializeHeroChooseTicketList(HeroChooseTicketListViewModel viewModel)
    {
        base.InitializeHeroChooseTicketList(viewModel);
    }
}
