/// <summary>
/// Parameterless ViewModelCommand published by ExecuteLoadAnim on the screen's LoadAnim signal.
/// </summary>
public class LoadAnimCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadAnimCommand()
    {
    }
}
