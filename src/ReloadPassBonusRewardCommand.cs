/*
 * Declares a command type that derives from ViewModelCommand and adds no members.
 */
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;


public class ReloadPassBonusRewardCommand : ViewModelCommand
{

}
