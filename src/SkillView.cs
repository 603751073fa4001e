/*
 * Skill view whose button handler sends a click command through the view model's OnClickOnItem
 * signal.
 */
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine.UI;
using UnityEngine;

public class SkillView : SkillViewBase
{
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    
    public override void Bind()
    {
        base.Bind();
    }

    public void OnClickSkillIcon()
    {
        // The command is built without setting Sender, unlike the base ExecuteOnClickOnItem
        // shortcut.
        Skill.Execute(new OnClickOnItemCommand());
    }
}
