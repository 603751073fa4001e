/*
 * Carries one string, Argument, stored and returned as is with no checks.
 */
using uFrame.MVVM.ViewModels;

public class OnArenaRemainTimeCommand : ViewModelCommand
{
    private string _Argument;

    public string Argument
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
