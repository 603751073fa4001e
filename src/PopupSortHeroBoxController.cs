/*
 * Handles the hero-box sort popup on top of the shared confirm popup. On accept it stores the
 * chosen sort filter as the accept parameter, lets the base accept run, and then closes the sort
 * popup. The other overrides only call the base.
 */
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;using uFrame.MVVM.ViewModels;

using uFrame.Kernel;

[uFrameController]
public partial class PopupSortHeroBoxController : PopupSortHeroBoxControllerBase
{
    public override void InitializePopupSortHeroBox(PopupSortHeroBoxViewModel viewModel)
    {
        base.InitializePopupSortHeroBox(viewModel);
    }

    public override void OnInitPopupConfirmModel(PopupConfirmCommonViewModel viewModel)
    {
        base.OnInitPopupConfirmModel(viewModel);
    }

    public override void OnCancelPopupConfirm(PopupConfirmCommonViewModel viewModel)
    {
        base.OnCancelPopupConfirm(viewModel);
    }

    public override void OnAcceptPopupConfirm(PopupConfirmCommonViewModel viewModel)
    {
        var vm = viewModel as PopupSortHeroBoxViewModel;

        // report self
        viewModel.AcceptParam = new object[] { vm.HeroSortFilter };
        base.OnAcceptPopupConfirm(viewModel);

        // remove popup
        Publish(new ClosePopupCommand()
        {
            ContentType = typeof(PopupSortHeroBoxViewModel)
        });
    }
}
