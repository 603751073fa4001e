/// <summary>
/// Parameterless ViewModelCommand with no fields, used as the Attack command.
/// </summary>
public class AttackCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public AttackCommand()
    {
    }
}
