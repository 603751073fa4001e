/*
 * Wires a mail row's three commands to overridable hooks. Initialize casts the view model and
 * calls InitializeMailItem, which sets each command's Action to its handler. Each handler converts
 * the sender with as, so a sender of another type arrives as null. The confirm-popup handler also
 * forwards the command's MailItemViewModel argument. The hooks are empty here.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


public class  MailItemControllerBase : uFrame.MVVM.Controller {
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        InitializeMailItem(((MailItemViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new MailItemViewModel(string.Empty);
    }
    
    public virtual void InitializeMailItem(MailItemViewModel viewModel) {
        viewModel.ShowMailConfirmPopup.Action = ShowMailConfirmPopupHandler;
        viewModel.ShowSummonTicketReward.Action = ShowSummonTicketRewardHandler;
        viewModel.LoadMailItemData.Action = LoadMailItemDataHandler;
    }
    
    public virtual void ShowSummonTicketReward(MailItemViewModel viewModel) {
    }
    
    public virtual void LoadMailItemData(MailItemViewModel viewModel) {
    }
    
    /// <summary>
    /// Argument may be null; MailItemController's override then uses the sender's own mail for the
    /// subject.
    /// </summary>
    public virtual void ShowMailConfirmPopupHandler(ShowMailConfirmPopupCommand command) {
        ShowMailConfirmPopup(command.Sender as MailItemViewModel, command.Argument);
    }
    
    public virtual void ShowSummonTicketRewardHandler(ShowSummonTicketRewardCommand command) {
        ShowSummonTicketReward(command.Sender as MailItemViewModel);
    }
    
    public virtual void LoadMailItemDataHandler(LoadMailItemDataCommand command) {
        LoadMailItemData(command.Sender as MailItemViewModel);
    }
    
    public virtual void ShowMailConfirmPopup(MailItemViewModel viewModel, MailItemViewModel arg) {
    }
}
