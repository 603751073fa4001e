using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupConfirmHeroHasEquipController : PopupConfirmHeroHasEquipControllerBase
{
    public override void InitializePopupConfirmHeroHasEquip(PopupConfirmHeroHasEquipViewModel viewModel)
    {
        base.InitializePopupConfirmHeroHasEquip(viewModel);
    }
}
