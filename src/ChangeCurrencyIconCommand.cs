/*
 * ViewModelCommand carrying one long Argument, stored in a private field with plain get and set.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ChangeCurrencyIconCommand : ViewModelCommand {
    
    private long _Argument;
    
    public long Argument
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
