using uFrame.MVVM.ViewModels;

/// <summary>
/// Marker command with no payload; the target view model carries the state.
/// </summary>
public class LoadHerosCompleteCommand : ViewModelCommand
{

}
