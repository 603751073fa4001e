/*
 * Connects a history row's GoHome command to a handler that passes the sender view model to an
 * overridable GoHome method, which does nothing here.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GuildHistoryRowControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeGuildHistoryRow(((GuildHistoryRowViewModel)viewModel));
    }

    public override ViewModel CreateEmpty()
    {
        return new GuildHistoryRowViewModel(string.Empty);
    }

    public virtual void InitializeGuildHistoryRow(GuildHistoryRowViewModel viewModel)
    {
        viewModel.GoHome.Action = this.GoHomeHandler;
    }

    public virtual void GoHome(GuildHistoryRowViewModel viewModel)
    {
    }

    public virtual void GoHomeHandler(GoHomeCommand command)
    {
        // With as, a sender of another type reaches GoHome as null.
        GoHome(command.Sender as GuildHistoryRowViewModel);
    }
}
