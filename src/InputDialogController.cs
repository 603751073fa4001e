/// <summary>
/// Input dialog controller whose initialize, reload and submit overrides only call the base
/// implementations, adding no behavior of their own.
/// </summary>
public class InputDialogController : InputDialogControllerBase
{
    public override void InitializeInputDialog(InputDialogViewModel viewModel)
    {
        base.InitializeInputDialog(viewModel);
    
    }
    public override void ReloadInputDialog(InputDialogViewModel viewModel)
    {
        base.ReloadInputDialog(viewModel);
    
    }
    public override void SubmitAllInput(InputDialogViewModel viewModel)
    {
        base.SubmitAllInput(viewModel);
    }
}
