/*
 * Wires the hero-strengthen menu's rank-up, over-limit, fusion and back-to-hero-menu commands to
 * handlers. These handlers cast the sender to HeroStrengthenMenuViewModel and call matching empty
 * virtual methods for a subclass to implement.
 */
using uFrame.MVVM;

public class HeroStrengthenMenuControllerBase : Controller
{
    public HeroStrengthenMenuControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // Base setup runs before the commands are wired; an argument of another view model type
        // makes the cast throw InvalidCastException.
        InitializeHeroStrengthenMenu(((HeroStrengthenMenuViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroStrengthenMenuViewModel(string.Empty);
    }

    public virtual void InitializeHeroStrengthenMenu(HeroStrengthenMenuViewModel viewModel)
    {
        // Each Action is set only here, so an override of this method has to call the base version
        // to keep these four handlers attached.
        viewModel.OpenHeroRankUp.Action = OpenHeroRankUpHandler;
        viewModel.BackToHeroMenu.Action = BackToHeroMenuHandler;
        viewModel.OpenHeroOverLimit.Action = OpenHeroOverLimitHandler;
        viewModel.OpenHeroFusion.Action = OpenHeroFusionHandler;
    }

    public virtual void OpenHeroRankUp(HeroStrengthenMenuViewModel viewModel)
    {

    }

    public virtual void BackToHeroMenu(HeroStrengthenMenuViewModel viewModel)
    {

    }

    public virtual void OpenHeroOverLimit(HeroStrengthenMenuViewModel viewModel)
    {

    }

    public virtual void OpenHeroFusion(HeroStrengthenMenuViewModel viewModel)
    {

    }

    public virtual void OpenHeroRankUpHandler(OpenHeroRankUpCommand command)
    {
        OpenHeroRankUp(command.Sender as HeroStrengthenMenuViewModel);
    }

    public virtual void BackToHeroMenuHandler(BackToHeroMenuCommand command)
    {
        // A mistyped sender gives BackToHeroMenu a null view model.
        BackToHeroMenu(command.Sender as HeroStrengthenMenuViewModel);
    }

    public virtual void OpenHeroOverLimitHandler(OpenHeroOverLimitCommand command)
    {
        OpenHeroOverLimit(command.Sender as HeroStrengthenMenuViewModel);
    }

    public virtual void OpenHeroFusionHandler(OpenHeroFusionCommand command)
    {
        OpenHeroFusion(command.Sender as HeroStrengthenMenuViewModel);
    }
}
