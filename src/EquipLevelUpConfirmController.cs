using System;
using uFrame.MVVM.ViewModels;

/// <summary>
/// The popup that confirms an equip level up: yes and no close it and then run the callback its
/// opener set, with the popup as the argument.
/// </summary>
public class EquipLevelUpConfirmController : EquipLevelUpConfirmControllerBase
{
    public override void EquipLevelUpConfirmYes(EquipLevelUpConfirmViewModel viewModel)
    {
        base.EquipLevelUpConfirmYes(viewModel);
        Publish(new ClosePopupCommand { ContentType = typeof(EquipLevelUpConfirmViewModel), AfterClose = new Action<ViewModel>(model =>
        {
            if (viewModel.CallbackYes != null)
                viewModel.CallbackYes(new object[] { viewModel });
        })});
    }

    public override void EquipLevelUpConfirmNo(EquipLevelUpConfirmViewModel viewModel)
    {
        base.EquipLevelUpConfirmNo(viewModel);
        Publish(new ClosePopupCommand { ContentType = typeof(EquipLevelUpConfirmViewModel), AfterClose = new Action<ViewModel>(model =>
        {
            if (viewModel.CallbackNo != null)
                viewModel.CallbackNo(new object[] { viewModel });
        })});
    }
}
