using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupConfirmSellHeroController : PopupConfirmSellHeroControllerBase
{
    public override void InitializePopupConfirmSellHero(PopupConfirmSellHeroViewModel viewModel)
    {
        base.InitializePopupConfirmSellHero(viewModel);
    }
}
