/*
 * Runs the hero menu: visibility switches the animator between "SHOW" and "IDLE". Each show starts
 * the home-page music and publishes a quest-clear check. Once shown, it marks the hero feature as
 * current for MaintenanceService.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class HeroMenuView : HeroMenuViewBase
{
    public Animator AnimManager;


    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);

    }

    public override void Bind()
    {
        base.Bind();

    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        AnimManager.Play(arg1 ? "SHOW" : "IDLE");
        if (arg1)
        {
            AudioManager.Instance.PlayMusicByKey("HomePage");
            Publish(new CheckClearQuestCommand());
        }
    }
    
    public override void AfterShow()
    {
        base.AfterShow();
        Service<MaintenanceService>.Instance.SetCurrentFeature(FeatureDefine.HERO);
    }
}
