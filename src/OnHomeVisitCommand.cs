using uFrame.MVVM.ViewModels;

/// <summary>
/// Carries the arena record of the player whose home is to be visited.
/// </summary>
public class OnHomeVisitCommand : ViewModelCommand
{
    private UserPlayerArena _Argument;

    public UserPlayerArena Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}
