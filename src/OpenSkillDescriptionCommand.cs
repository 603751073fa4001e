using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// <para>
/// Open a popup to show skill description 
/// </para>
/// </summary>
public class OpenSkillDescriptionCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public string Description;
    /// <summary>
    /// Screen position the popup is placed against, in the skill icon's world space.
    /// </summary>
    public Vector3 SkillIconPosition;
}
