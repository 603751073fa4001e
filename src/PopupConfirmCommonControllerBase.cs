/*
 * Wires a shared confirmation popup's accept, cancel and init-model commands to handlers. Each
 * handler casts the sender to PopupConfirmCommonViewModel and forwards it to an empty virtual
 * method, so a subclass supplies what accepting, cancelling and initializing actually do.
 */
using uFrame.MVVM;

public class PopupConfirmCommonControllerBase : Controller
{
    public PopupConfirmCommonControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException for any view model that is not a
        // PopupConfirmCommonViewModel.
        InitializePopupConfirmCommon(((PopupConfirmCommonViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupConfirmCommonViewModel(string.Empty);
    }

    public virtual void InitializePopupConfirmCommon(PopupConfirmCommonViewModel viewModel)
    {
        // These three bindings happen only here, so overrides of this method need the base call.
        viewModel.OnAcceptPopupConfirm.Action = OnAcceptPopupConfirmHandler;
        viewModel.OnCancelPopupConfirm.Action = OnCancelPopupConfirmHandler;
        viewModel.OnInitPopupConfirmModel.Action = OnInitPopupConfirmModelHandler;
    }

    public virtual void OnAcceptPopupConfirm(PopupConfirmCommonViewModel viewModel)
    {

    }

    public virtual void OnCancelPopupConfirm(PopupConfirmCommonViewModel viewModel)
    {

    }

    public virtual void OnInitPopupConfirmModel(PopupConfirmCommonViewModel viewModel)
    {

    }

    public virtual void OnAcceptPopupConfirmHandler(OnAcceptPopupConfirmCommand command)
    {
        // An as-cast: a sender of another type arrives as null.
        OnAcceptPopupConfirm(command.Sender as PopupConfirmCommonViewModel);
    }

    public virtual void OnCancelPopupConfirmHandler(OnCancelPopupConfirmCommand command)
    {
        OnCancelPopupConfirm(command.Sender as PopupConfirmCommonViewModel);
    }

    public virtual void OnInitPopupConfirmModelHandler(OnInitPopupConfirmModelCommand command)
    {
        OnInitPopupConfirmModel(command.Sender as PopupConfirmCommonViewModel);
    }
}
