using uFrame.MVVM.ViewModels;

/// <summary>
/// ANY SCRIPT CHANGES MADE IN THIS FILE WILL BE LOST
/// </summary>
public partial class BattleSelectMonsterCommand : ViewModelCommand
{
}
