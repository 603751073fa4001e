/*
 * Carries a MailItemType Argument, which DisableNotificationHandler passes with the sending view
 * model to DisableNotification.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  DisableNotificationCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    private MailItemType _Argument;

    public MailItemType Argument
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
