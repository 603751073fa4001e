/*
 * Controller for MailBoxConfirmViewModel: Initialize casts the generic view model and passes it to
 * the overridable InitializeMailBoxConfirm, which is empty here.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


public class  MailBoxConfirmControllerBase : uFrame.MVVM.Controller {
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // This is an explicit cast, so a view model of any other type throws InvalidCastException.
        InitializeMailBoxConfirm(((MailBoxConfirmViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new MailBoxConfirmViewModel(string.Empty);
    }
    
    public virtual void InitializeMailBoxConfirm(MailBoxConfirmViewModel viewModel) {
    }
}
