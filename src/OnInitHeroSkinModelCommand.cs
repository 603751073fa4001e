/// <summary>
/// Argument-free command that ExecuteOnInitHeroSkinModel sends to start the skin screen's init.
/// </summary>
public class OnInitHeroSkinModelCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
}
