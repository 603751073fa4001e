using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroListController : HeroListControllerBase
{
    public override void InitializeHeroList(HeroListViewModel viewModel)
    {
        base.InitializeHeroList(viewModel);
    }

    /// <summary>
    /// The loaded heroes are shown in the box, and the waiting popup opened with the load is closed.
    /// </summary>
    public override void OnLoadHeroComplete(HeroBoxContainerViewModel viewModel)
    {
        base.OnLoadHeroComplete(viewModel);
        viewModel.HeroBox.ExecuteOnRefreshHero();
        uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
    }
}
