/*
 * Wires a toggle view model's Toggle command so that executing it reaches the overridable Toggle
 * hook, which does nothing here.
 */
using uFrame.MVVM;

public class ButtonToggleControllerBase : Controller
{
    public ButtonToggleControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeButtonToggle(((ButtonToggleViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new ButtonToggleViewModel(string.Empty);
    }

    public virtual void InitializeButtonToggle(ButtonToggleViewModel viewModel)
    {
        viewModel.Toggle.Action = ToggleHandler;
    }

    public virtual void Toggle(ButtonToggleViewModel viewModel)
    {

    }

    public virtual void ToggleHandler(ToggleCommand command)
    {
        // The as-cast yields null when the sender is not a ButtonToggleViewModel, so Toggle then
        // receives null.
        Toggle(command.Sender as ButtonToggleViewModel);
    }
}
