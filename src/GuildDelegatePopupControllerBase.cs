/*
 * Connects the popup's Close and LoadList commands to handlers that pass the sender view model to
 * overridable Close and LoadList methods, which do nothing here.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GuildDelegatePopupControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws if the view model is not a GuildDelegatePopupViewModel.
        this.InitializeGuildDelegatePopup(((GuildDelegatePopupViewModel)viewModel));
    }

    public override ViewModel CreateEmpty()
    {
        return new GuildDelegatePopupViewModel(string.Empty);
    }

    public virtual void InitializeGuildDelegatePopup(GuildDelegatePopupViewModel viewModel)
    {
        viewModel.Close.Action = this.CloseHandler;
        viewModel.LoadList.Action = this.LoadListHandler;
    }

    public virtual void Close(GuildDelegatePopupViewModel viewModel)
    {
    }

    public virtual void LoadList(GuildDelegatePopupViewModel viewModel)
    {
    }

    public virtual void CloseHandler(CloseCommand command)
    {
        // With as, a sender of another type reaches Close as null.
        Close(command.Sender as GuildDelegatePopupViewModel);
    }

    public virtual void LoadListHandler(LoadListCommand command)
    {
        LoadList(command.Sender as GuildDelegatePopupViewModel);
    }
}
