/*
 * Connects the popup's Yes and No commands to handlers that take the sender view model and pass it
 * to overridable Yes and No methods, which do nothing here.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GuildConfirmIconPopupControllerBase : Controller
{
	public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws if the controller is given any other view model type.
        this.InitializeGuildConfirmIconPopup(((GuildConfirmIconPopupViewModel) viewModel));
    }

    public override ViewModel CreateEmpty()
    {
        return new GuildConfirmIconPopupViewModel(string.Empty);
    }

    public virtual void InitializeGuildConfirmIconPopup(GuildConfirmIconPopupViewModel viewModel)
    {
        viewModel.No.Action = this.NoHandler;
        viewModel.Yes.Action = this.YesHandler;
    }

    public virtual void No(GuildConfirmIconPopupViewModel viewModel)
    {
    }

    public virtual void Yes(GuildConfirmIconPopupViewModel viewModel)
    {
    }

    public virtual void NoHandler(NoCommand command)
    {
        // With as, the sender becomes null if it is not this popup's view model, so overrides must
        // allow for null.
        No(command.Sender as GuildConfirmIconPopupViewModel);
    }

    public virtual void YesHandler(YesCommand command)
    {
        Yes(command.Sender as GuildConfirmIconPopupViewModel);
    }
}
