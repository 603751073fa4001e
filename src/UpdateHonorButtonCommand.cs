/// <summary>
/// Empty ViewModelCommand subclass whose type names UpdateHonorButton.
/// </summary>
public class UpdateHonorButtonCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public UpdateHonorButtonCommand()
    {
    }
}
