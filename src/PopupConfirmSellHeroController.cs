using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupConfirmSellHeroController : PopupConfirmSellHeroControllerBase
{
    public override void InitializePopupConfirmSellHero(PopupConfirmSellHeroViewModel viewModel)
    {
        base.InitializePopupConfirmSellHero(viewModel);
    }

    /// <summary>
    /// Accept and cancel each run their callback (in the base) and then close this popup.
    /// </summary>
    public override void OnAcceptPopupConfirm(PopupConfirmCommonViewModel viewModel)
    {
        base.OnAcceptPopupConfirm(viewModel);

        Publish(new ClosePopupCommand()
        {
            ContentType = viewModel.GetType()
        });
    }

    public override void OnCancelPopupConfirm(PopupConfirmCommonViewModel viewModel)
    {
        base.OnCancelPopupConfirm(viewModel);

        Publish(new ClosePopupCommand()
        {
            ContentType = viewModel.GetType()
        });
    }
}
