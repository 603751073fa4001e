/*
 * Confirm-popup controller whose initializer only defers to the base, and the base hook is empty.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


public class  MailBoxConfirmController : MailBoxConfirmControllerBase {
    
    public override void InitializeMailBoxConfirm(MailBoxConfirmViewModel viewModel) {
        base.InitializeMailBoxConfirm(viewModel);
    }
}
