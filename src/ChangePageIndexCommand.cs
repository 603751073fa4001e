/*
 * A view model command that carries a single int in Argument, which is 0 until set.
 */
using uFrame.MVVM.ViewModels;

public class ChangePageIndexCommand : ViewModelCommand
{
    private int _Argument;

    public int Argument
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
