/*
 * Binds the input popup view model's ShowInput, LoadDefaultData and SubmitInput commands to this
 * controller. Initialize runs the base setup, then casts the view model and sets each command's
 * Action to its handler. Each handler casts the sender with as and calls the matching overridable
 * method. Those methods are empty here.
 */
using uFrame.MVVM.ViewModels;

public class InputPopupSystemControllerBase : PopupSystemController
{

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so a view model of another type throws here instead of reaching
        // the handlers.
        this.InitializeInputPopupSystem((InputPopupSystemViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new InputPopupSystemViewModel(string.Empty);
    }
    public virtual void InitializeInputPopupSystem(InputPopupSystemViewModel viewModel)
    {
        // These assignments replace earlier Actions. An override that skips this base call leaves
        // the three commands unbound to this controller.
        viewModel.ShowInput.Action = this.ShowInputHandler;
        viewModel.LoadDefaultData.Action = this.LoadDefaultDataHandler;
        viewModel.SubmitInput.Action = this.SubmitInputHandler;
    }
    public virtual void LoadDefaultData(InputPopupSystemViewModel viewModel){ }
    public virtual void SubmitInput(InputPopupSystemViewModel viewModel){ }
    public virtual void ShowInputHandler(ShowInputCommand command)
    {
        // Only ShowInput also receives the command's argument; the other two hooks get just the
        // view model.
        this.ShowInput(command.Sender as InputPopupSystemViewModel, command.Argument);
    }
    public virtual void LoadDefaultDataHandler(LoadDefaultDataCommand command)
    {
        this.LoadDefaultData(command.Sender as InputPopupSystemViewModel);
    }
    public virtual void SubmitInputHandler(SubmitInputCommand command)
    {
        this.SubmitInput(command.Sender as InputPopupSystemViewModel);
    }
    public virtual void ShowInput(InputPopupSystemViewModel viewModel, OpenInputPopupCommand arg)
    {
    }
    
}
