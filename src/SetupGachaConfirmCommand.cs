/*
 * ViewModelCommand carrying one ObjectParam Argument, held in a private field behind a get/set
 * property without checks.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class SetupGachaConfirmCommand : ViewModelCommand {
    
    private ObjectParam _Argument;
    
    public ObjectParam Argument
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
