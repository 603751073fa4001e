/// <summary>
/// Command carried by the skill view model's OnInitSkill signal; it adds no members.
/// </summary>
public class OnInitSkillCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public OnInitSkillCommand()
    {
    
    }
}
