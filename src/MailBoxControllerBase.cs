/*
 * Connects the mail box view model's twelve commands to overridable controller methods. Initialize
 * casts the view model and calls InitializeMailBox, which sets a handler as each command's Action.
 * When a command executes, its handler takes the sender and calls the matching virtual method. For
 * the two notification commands and the type filter, the handler also passes the command's
 * MailItemType argument. Every one of those methods is empty here, so any behaviour must come from
 * overrides.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


public class  MailBoxControllerBase : uFrame.MVVM.Controller {
    
    /// <summary>
    /// Framework initialization runs before this class wires the commands.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // This is an explicit cast: passing a view model of any other type throws
        // InvalidCastException.
        InitializeMailBox(((MailBoxViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new MailBoxViewModel(string.Empty);
    }
    
    /// <summary>
    /// An override that skips the base call leaves all twelve commands without an Action.
    /// </summary>
    public virtual void InitializeMailBox(MailBoxViewModel viewModel) {
        viewModel.OpenRubyTab.Action = OpenRubyTabHandler;
        viewModel.OpenSummonTab.Action = OpenSummonTabHandler;
        viewModel.OpenOtherTab.Action = OpenOtherTabHandler;
        viewModel.ClaimAllMail.Action = ClaimAllMailHandler;
        viewModel.DisableNotification.Action = DisableNotificationHandler;
        viewModel.LoadMailItemWithType.Action = LoadMailItemWithTypeHandler;
        viewModel.LoadAllMailItem.Action = LoadAllMailItemHandler;
        viewModel.DisableButtonClaimAll.Action = DisableButtonClaimAllHandler;
        viewModel.EnableButtonClaimAll.Action = EnableButtonClaimAllHandler;
        viewModel.OpenHonorTab.Action = OpenHonorTabHandler;
        viewModel.OpenGoldTab.Action = OpenGoldTabHandler;
        viewModel.EnableNotification.Action = EnableNotificationHandler;
    }
    
    /// <summary>
    /// Empty hooks; each is reached only through the handler bound to its command in
    /// InitializeMailBox.
    /// </summary>
    public virtual void OpenRubyTab(MailBoxViewModel viewModel) {
    }
    
    public virtual void OpenSummonTab(MailBoxViewModel viewModel) {
    }
    
    public virtual void OpenOtherTab(MailBoxViewModel viewModel) {
    }
    
    public virtual void ClaimAllMail(MailBoxViewModel viewModel) {
    }
    
    public virtual void LoadAllMailItem(MailBoxViewModel viewModel) {
    }
    
    public virtual void DisableButtonClaimAll(MailBoxViewModel viewModel) {
    }
    
    public virtual void EnableButtonClaimAll(MailBoxViewModel viewModel) {
    }
    
    public virtual void OpenHonorTab(MailBoxViewModel viewModel) {
    }
    
    public virtual void OpenGoldTab(MailBoxViewModel viewModel) {
    }
    
    /// <summary>
    /// The sender is converted with as, so a sender that is not a MailBoxViewModel reaches the hook
    /// as null instead of throwing; every handler below follows this pattern.
    /// </summary>
    public virtual void OpenRubyTabHandler(OpenRubyTabCommand command) {
        OpenRubyTab(command.Sender as MailBoxViewModel);
    }
    
    public virtual void OpenSummonTabHandler(OpenSummonTabCommand command) {
        OpenSummonTab(command.Sender as MailBoxViewModel);
    }
    
    public virtual void OpenOtherTabHandler(OpenOtherTabCommand command) {
        OpenOtherTab(command.Sender as MailBoxViewModel);
    }
    
    public virtual void ClaimAllMailHandler(ClaimAllMailCommand command) {
        ClaimAllMail(command.Sender as MailBoxViewModel);
    }
    
    /// <summary>
    /// Forwards the command's Argument unchanged, including its default value when the caller never
    /// set it.
    /// </summary>
    public virtual void DisableNotificationHandler(DisableNotificationCommand command) {
        DisableNotification(command.Sender as MailBoxViewModel, command.Argument);
    }
    
    public virtual void LoadMailItemWithTypeHandler(LoadMailItemWithTypeCommand command) {
        LoadMailItemWithType(command.Sender as MailBoxViewModel, command.Argument);
    }
    
    public virtual void LoadAllMailItemHandler(LoadAllMailItemCommand command) {
        LoadAllMailItem(command.Sender as MailBoxViewModel);
    }
    
    public virtual void DisableButtonClaimAllHandler(DisableButtonClaimAllCommand command) {
        DisableButtonClaimAll(command.Sender as MailBoxViewModel);
    }
    
    public virtual void EnableButtonClaimAllHandler(EnableButtonClaimAllCommand command) {
        EnableButtonClaimAll(command.Sender as MailBoxViewModel);
    }
    
    public virtual void OpenHonorTabHandler(OpenHonorTabCommand command) {
        OpenHonorTab(command.Sender as MailBoxViewModel);
    }
    
    public virtual void OpenGoldTabHandler(OpenGoldTabCommand command) {
        OpenGoldTab(command.Sender as MailBoxViewModel);
    }
    
    public virtual void EnableNotificationHandler(EnableNotificationCommand command) {
        EnableNotification(command.Sender as MailBoxViewModel, command.Argument);
    }
    
    /// <summary>
    /// Empty hooks for the three commands that carry a MailItemType.
    /// </summary>
    public virtual void DisableNotification(MailBoxViewModel viewModel, MailItemType arg) {
    }
    
    public virtual void LoadMailItemWithType(MailBoxViewModel viewModel, MailItemType arg) {
    }
    
    public virtual void EnableNotification(MailBoxViewModel viewModel, MailItemType arg) {
    }
}
