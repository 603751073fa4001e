using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using IxneNexCommon.View;

/// <summary>
/// Parameterless command: confirm the hero storage expansion.
/// </summary>
public class OkExpandHeroCommand : ViewModelCommand {
}
