using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using IxneNexCommon.View;

/// <summary>
/// Parameterless command: decline going to the shop.
/// </summary>
public class CancelGotoShopCommand : ViewModelCommand {
}
