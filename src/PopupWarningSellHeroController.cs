/*
 * Handles the hero-sell warning popup on top of the shared confirm popup. On init it reads the
 * price and topaz amounts from the passed parameter array. On accept or cancel it runs the base
 * handling and then closes the popup by the view model's runtime type.
 */
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;using uFrame.MVVM.ViewModels;

using uFrame.Kernel;

[uFrameController]
public partial class PopupWarningSellHeroController : PopupWarningSellHeroControllerBase
{
    public override void InitializePopupWarningSellHero(PopupWarningSellHeroViewModel viewModel)
    {
        base.InitializePopupWarningSellHero(viewModel);
    }

    public override void OnInitPopupConfirmModel(PopupConfirmCommonViewModel viewModel)
    {
        base.OnInitPopupConfirmModel(viewModel);

        var vm = viewModel as PopupWarningSellHeroViewModel;

        // Price and Topaz come from slots 4 and 5, so the array must hold at least six entries.
        if (viewModel.ObjecPassParm != null && viewModel.ObjecPassParm.Length > 5)
        {
            // The entries are unboxed to decimal, so slots 4 and 5 must hold boxed decimals or the
            // cast throws.
            vm.Price = (decimal)viewModel.ObjecPassParm[4];
            vm.Topaz = (decimal)viewModel.ObjecPassParm[5];
        }

    }

    public override void OnAcceptPopupConfirm(PopupConfirmCommonViewModel viewModel)
    {
        // Closing by viewModel.GetType() targets whichever concrete popup type this instance is.
        base.OnAcceptPopupConfirm(viewModel);

        // remove popup
        Publish(new ClosePopupCommand()
        {
            ContentType = viewModel.GetType()
        });
    }


    public override void OnCancelPopupConfirm(PopupConfirmCommonViewModel viewModel)
    {
        base.OnCancelPopupConfirm(viewModel);

        // remove popup
        Publish(new ClosePopupCommand()
        {
            ContentType = viewModel.GetType()
        });
    }
}
