using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Events;
using uFrame.Serialization;

/// <summary>
/// Argument is the mail whose subject the confirm popup shows.
/// </summary>
public class  ShowMailConfirmPopupCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    private MailItemViewModel _Argument;

    public MailItemViewModel Argument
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
