using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using IxneNexCommon.View;

/// <summary>
/// Parameterless command: select this ticket.
/// </summary>
public class SelectThisTicketCommand : ViewModelCommand {
}
