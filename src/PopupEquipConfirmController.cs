using System;
using uFrame.MVVM.ViewModels;

/// <summary>
/// The popup that confirms equipping, taking off or selling: yes and no close it, then run the
/// callback passed in PassParam with the popup as the argument.
/// </summary>
public class PopupEquipConfirmController : PopupEquipConfirmControllerBase
{
    public override void PopupConfirmYes(PopupEquipConfirmViewModel viewModel)
    {
        base.PopupConfirmYes(viewModel);
        Publish(new ClosePopupCommand { ContentType = typeof(PopupEquipConfirmViewModel), ContentViewName = ViewName(viewModel), AfterClose = new Action<ViewModel>(model =>
        {
            if (viewModel.CallbackYes != null)
                viewModel.CallbackYes(viewModel);
        })});
    }

    /// <summary>
    /// The popup opens under its use case's view (PopupEquipConfirmSell,
    /// PopupEquipConfirmEquippedHero), and the layer manager finds it to close by that name.
    /// </summary>
    private static string ViewName(PopupEquipConfirmViewModel viewModel)
    {
        return "PopupEquipConfirm" + viewModel.UseCase;
    }

    public override void PopupConfirmNo(PopupEquipConfirmViewModel viewModel)
    {
        base.PopupConfirmNo(viewModel);
        Publish(new ClosePopupCommand { ContentType = typeof(PopupEquipConfirmViewModel), ContentViewName = ViewName(viewModel), AfterClose = new Action<ViewModel>(model =>
        {
            if (viewModel.CallbackNo != null)
                viewModel.CallbackNo(viewModel);
        })});
    }
}
