using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using IxneNexCommon.View;

/// <summary>
/// Parameterless command: open the banner it was sent from.
/// </summary>
public class OpenThisBannerCommand : ViewModelCommand {
}
