/*
 * Binds the confirm popup view model's three commands to this controller. Initialize runs the base
 * setup, then InitializeConfirmPopupSystem sets each command's Action to its handler. Each handler
 * casts the sender and calls an overridable hook: ConfirmYes, ConfirmNo or ShowConfirm. All three
 * hooks are empty here, so a subclass supplies the behaviour.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UniRx;
public class ConfirmPopupSystemControllerBase : PopupSystemController
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so Initialize throws if it is given any other view model type.
        this.InitializeConfirmPopupSystem((ConfirmPopupSystemViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new ConfirmPopupSystemViewModel(string.Empty);
    }
    public virtual void InitializeConfirmPopupSystem(ConfirmPopupSystemViewModel viewModel)
    {
        // Assigning Action replaces whatever was set before. An override that skips this base
        // method leaves these commands without this controller's handlers.
        viewModel.ConfirmYes.Action = this.ConfirmYesHandler;
        viewModel.ConfirmNo.Action = this.ConfirmNoHandler;
        viewModel.ShowConfirm.Action = this.ShowConfirmHandler;
    }
    public virtual void ConfirmYes(ConfirmPopupSystemViewModel viewModel){ }
    public virtual void ConfirmNo(ConfirmPopupSystemViewModel viewModel){ }
    public virtual void ConfirmYesHandler(ConfirmYesCommand command)
    {
        // The as cast yields null when the sender is not a ConfirmPopupSystemViewModel, so
        // overrides must cope with a null view model.
        this.ConfirmYes(command.Sender as ConfirmPopupSystemViewModel);
    }
    public virtual void ConfirmNoHandler(ConfirmNoCommand command)
    {
        this.ConfirmNo(command.Sender as ConfirmPopupSystemViewModel);
    }
    public virtual void ShowConfirmHandler(ShowConfirmCommand command)
    {
        this.ShowConfirm(command.Sender as ConfirmPopupSystemViewModel, command.Argument);
    }
    public virtual void ShowConfirm(ConfirmPopupSystemViewModel viewModel, OpenConfirmPopupCommand arg)
    {
    }
}
