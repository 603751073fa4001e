/*
 * Wires the alert popup's ShowAlert command to this controller. After the base setup, the
 * command's Action is pointed at ShowAlertHandler, which passes the sender and argument to
 * ShowAlert. ShowAlert does nothing here, so a subclass must override it.
 */
using uFrame.MVVM.ViewModels;

public class AlertPopupSystemControllerBase : PopupSystemController
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeAlertPopupSystem((AlertPopupSystemViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new AlertPopupSystemViewModel(string.Empty);
    }
    public virtual void InitializeAlertPopupSystem(AlertPopupSystemViewModel viewModel)
    {
        viewModel.ShowAlert.Action = this.ShowAlertHandler;
    }
    public virtual void ShowAlertHandler(ShowAlertCommand command)
    {
        // The sender is cast with as, so a sender of another type arrives in ShowAlert as null.
        this.ShowAlert(command.Sender as AlertPopupSystemViewModel, command.Argument);
    }
    public virtual void ShowAlert(AlertPopupSystemViewModel viewModel, OpenAlertPopupCommand arg)
    {
    }
}
