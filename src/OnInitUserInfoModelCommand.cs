using uFrame.MVVM.ViewModels;

/// <summary>
/// Empty command: the user info item fills itself from its own record.
/// </summary>
public class OnInitUserInfoModelCommand : ViewModelCommand
{
}
