using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Command carrying the arena tab to show.
/// </summary>
public class OnArenaTabChangeCommand : ViewModelCommand {
    
    private ArenaTabType _Argument;
    
    public ArenaTabType Argument
    {
        get
        {
            return this._Argument;
        }
        set
        {
            this._Argument = value;
        }
    }
}
