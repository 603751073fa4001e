/*
 * Carries one ArenaTabType in Argument, a plain field-backed property that stores any value
 * without checks.
 */
using uFrame.MVVM.ViewModels;

public class ArenaTabChangeCommand : ViewModelCommand
{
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
