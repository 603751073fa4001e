/*
 * A uFrame ViewModelCommand subclass that adds no members beyond an empty parameterless
 * constructor.
 */
using uFrame.MVVM.ViewModels;

public class ReloadDungeonCommonExchangeCommand : ViewModelCommand
{
    public ReloadDungeonCommonExchangeCommand()
    {
    }
}
