/// <summary>
/// Argument-free command that ExecuteOnInitHeroSkinItem sends through the item's init signal.
/// </summary>
public class OnInitHeroSkinItemCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
}
