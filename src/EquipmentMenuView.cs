/*
 * Runs the equipment menu: visibility switches the animator between "SHOW" and "IDLE", and each
 * show publishes a quest-clear check. After showing, it marks equipment as the current feature for
 * MaintenanceService. Two handlers open the gacha screen or the hero menu.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class EquipmentMenuView : EquipmentMenuViewBase
{
    public Animator AnimManager;


    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);

    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        AnimManager.Play(arg1 ? "SHOW" : "IDLE");
        if (arg1)
        {
            Publish(new CheckClearQuestCommand());
        }
    }
    
    public override void AfterShow()
    {
        base.AfterShow();
        Service<MaintenanceService>.Instance.SetCurrentFeature(FeatureDefine.EQUIP);
    }

    public void OnGoToGacha()
    {
        // The callback receives the opened view model and sets its result type to Equip; a model
        // that is not a GachaViewModel is left as it is.
        Publish(new OpenScreenCommand() { ContentType = typeof(GachaViewModel), AfterShow = (vm) => {
                var gachaViewModel = vm as GachaViewModel;
                if (gachaViewModel != null)
                {
                    gachaViewModel.ResultType = GachaResultType.Equip;
                }
            
        }});
    }

    public void OnGoToHero()
    {
        Publish(new OpenScreenCommand() { ContentType = typeof(HeroMenuViewModel) });
    }
}
