using uFrame.MVVM.ViewModels;

/// <summary>
/// <para>
/// Close the skill description popup
/// </para>
/// </summary>
public class CloseSkillDescriptionCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
}
