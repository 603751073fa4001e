using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using IxneNexCommon.View;

/// <summary>
/// Parameterless command: reload the input dialog.
/// </summary>
public class ReloadInputDialogCommand : ViewModelCommand {
}
