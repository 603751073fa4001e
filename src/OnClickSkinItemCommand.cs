/// <summary>
/// Argument-free command that ExecuteOnClickSkinItem sends through the item's click signal.
/// </summary>
public class OnClickSkinItemCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
}
