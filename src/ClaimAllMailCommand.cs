/*
 * Command with no payload; MailBoxControllerBase's handler forwards its sender to ClaimAllMail.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  ClaimAllMailCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
