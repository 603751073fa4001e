/*
 * Both overrides only call their base implementations, so Z510ControllerBase supplies all
 * behaviour here.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class Z510Controller : Z510ControllerBase
{
    public override void InitializeZ510(Z510ViewModel viewModel)
    {
        base.InitializeZ510(viewModel);
    }

    public override void ReloadZ510(Z510ViewModel viewModel)
    {
        base.ReloadZ510(viewModel);
    }
}
