/// <summary>
/// Empty ViewModelCommand created fresh by each ExecuteLoadListSkill call.
/// </summary>
public class LoadListSkillCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadListSkillCommand()
    {
    }
}
