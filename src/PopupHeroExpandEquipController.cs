/*
 * Sets up a confirmation popup whose hero icons, price, rainbow price and texts are copied from
 * the view model's Param values, and closes that popup after either answer once the inherited
 * confirm handling has run. InitPopupModel has to run before the popup is shown so that the
 * displayed properties are filled.
 */
using DG.Tweening;
using uFrame;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class PopupHeroExpandEquipController : PopupHeroExpandEquipControllerBase
{
    public PopupHeroExpandEquipController()
    {
    }

    public override void InitPopupModel(PopupStrengthenCommonViewModel viewModel)
    {
        base.InitPopupModel(viewModel);

        // The cast throws InvalidCastException if any other PopupStrengthenCommonViewModel subtype
        // is passed in.
        var currentViewModel = (PopupHeroExpandEquipViewModel)viewModel;
        currentViewModel.BaseHeroIcon = currentViewModel.BaseHeroIconParam.Clone(true);
        currentViewModel.MaterialHeroIcon = currentViewModel.MaterialHeroIconParam.Clone(true);
        // Both icons are display-only here; it is the clones, not the Param originals, that are
        // made non-interactable.
        currentViewModel.BaseHeroIcon.Interactable = false;
        currentViewModel.MaterialHeroIcon.Interactable = false;

        currentViewModel.Price = currentViewModel.PriceParam;
        currentViewModel.RainbowPrice = currentViewModel.RainbowPriceParam;
        currentViewModel.Title = currentViewModel.TitleParam;
        currentViewModel.Message = currentViewModel.MessageParam;
        currentViewModel.TextYes = currentViewModel.TextYesParam;
        currentViewModel.TextNo = currentViewModel.TextNoParam;
    }

    public override void OnConfirmYes(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmYes(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand() { ContentType = typeof (PopupHeroExpandEquipViewModel) });
    }

    public override void OnConfirmNo(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmNo(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand() { ContentType = typeof (PopupHeroExpandEquipViewModel) });
    }
}
