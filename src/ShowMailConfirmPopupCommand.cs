/*
 * Carries another MailItemViewModel as Argument; MailItemController takes the popup's subject from
 * it when set, otherwise from the sender.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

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
