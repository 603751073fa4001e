using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using IxneNexCommon.View;

/// <summary>
/// Parameterless command: start a gacha draw.
/// </summary>
public class StartGachaCommand : ViewModelCommand {
}
