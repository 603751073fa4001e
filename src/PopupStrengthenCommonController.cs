/*
 * Shared confirm handling for strengthen popups: on confirm, ObjParam is passed to the view
 * model's one-shot callback. The other overrides only defer to the base class.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class PopupStrengthenCommonController : PopupStrengthenCommonControllerBase
{
    public PopupStrengthenCommonController() {
    }

    public override void InitializePopupStrengthenCommon(PopupStrengthenCommonViewModel viewModel)
    {
        base.InitializePopupStrengthenCommon(viewModel);
    }
    public override void OnConfirmYes(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmYes(viewModel);
        // A null callback is skipped, so confirming without one does nothing beyond the base
        // handling.
        if(viewModel.OnConfirmCallBack!=null)
        viewModel.OnConfirmCallBack(viewModel.ObjParam);

        // Cleared after use so that a second confirm on the same view model cannot run the
        // callback again.
        viewModel.OnConfirmCallBack = null;
    }

    public override void OnConfirmNo(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmNo(viewModel);
    }
    public override void InitPopupModel(PopupStrengthenCommonViewModel viewModel)
    {
        base.InitPopupModel(viewModel);

    }

    public override void OnPopupLoadBaseAnim(PopupStrengthenCommonViewModel viewModel, HeroAnimationViewModel arg)
    {
        base.OnPopupLoadBaseAnim(viewModel,arg);
       
    }

    public override void OnPopupLoadNewAnim(PopupStrengthenCommonViewModel viewModel, HeroAnimationViewModel arg)
    {
        base.OnPopupLoadNewAnim(viewModel,arg);
       
    }
}
