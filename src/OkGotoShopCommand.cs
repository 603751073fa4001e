using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using IxneNexCommon.View;

/// <summary>
/// Parameterless command: confirm going to the shop.
/// </summary>
public class OkGotoShopCommand : ViewModelCommand {
}
