/*
 * Routes the hero menu's eight commands, covering material, codex, deck, level-up, evolution,
 * formation, selling and the hero list, to handlers. Each handler recovers the sender as a
 * HeroMenuViewModel and calls a same-named virtual method. Those methods are empty, so the menu
 * does nothing until a subclass overrides them. The command-to-handler links exist only once
 * Initialize has run InitializeHeroMenu.
 */
using uFrame.MVVM;

public class HeroMenuControllerBase : Controller
{
    public HeroMenuControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // Runs base initialization before wiring commands; passing any other view model type makes
        // this cast throw.
        InitializeHeroMenu(((HeroMenuViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // CreateEmpty hands back a HeroMenuViewModel built with an empty string.
        return new HeroMenuViewModel(string.Empty);
    }

    public virtual void InitializeHeroMenu(HeroMenuViewModel viewModel)
    {
        // An override of InitializeHeroMenu that skips the base call leaves all eight commands
        // without these handlers.
        viewModel.OpenMaterial.Action = OpenMaterialHandler;
        viewModel.OpenCodex.Action = OpenCodexHandler;
        viewModel.OpenHeroDeck.Action = OpenHeroDeckHandler;
        viewModel.OpenHeroLevelUp.Action = OpenHeroLevelUpHandler;
        viewModel.OpenHeroEvolution.Action = OpenHeroEvolutionHandler;
        viewModel.OpenHeroFormation.Action = OpenHeroFormationHandler;
        viewModel.OpenSellHero.Action = OpenSellHeroHandler;
        viewModel.OpenHeroList.Action = OpenHeroListHandler;
    }

    public virtual void OpenMaterial(HeroMenuViewModel viewModel)
    {

    }

    public virtual void OpenCodex(HeroMenuViewModel viewModel)
    {

    }

    public virtual void OpenHeroDeck(HeroMenuViewModel viewModel)
    {

    }

    public virtual void OpenHeroLevelUp(HeroMenuViewModel viewModel)
    {

    }

    public virtual void OpenHeroEvolution(HeroMenuViewModel viewModel)
    {

    }

    public virtual void OpenHeroFormation(HeroMenuViewModel viewModel)
    {

    }

    public virtual void OpenSellHero(HeroMenuViewModel viewModel)
    {

    }

    public virtual void OpenHeroList(HeroMenuViewModel viewModel)
    {

    }

    public virtual void OpenMaterialHandler(OpenMaterialCommand command)
    {
        // Because of the as-cast, a sender that is not a HeroMenuViewModel reaches OpenMaterial as
        // null; every handler here behaves alike.
        OpenMaterial(command.Sender as HeroMenuViewModel);
    }

    public virtual void OpenCodexHandler(OpenCodexCommand command)
    {
        OpenCodex(command.Sender as HeroMenuViewModel);
    }

    public virtual void OpenHeroDeckHandler(OpenHeroDeckCommand command)
    {
        OpenHeroDeck(command.Sender as HeroMenuViewModel);
    }

    public virtual void OpenHeroLevelUpHandler(OpenHeroLevelUpCommand command)
    {
        OpenHeroLevelUp(command.Sender as HeroMenuViewModel);
    }

    public virtual void OpenHeroEvolutionHandler(OpenHeroEvolutionCommand command)
    {
        OpenHeroEvolution(command.Sender as HeroMenuViewModel);
    }

    public virtual void OpenHeroFormationHandler(OpenHeroFormationCommand command)
    {
        OpenHeroFormation(command.Sender as HeroMenuViewModel);
    }

    public virtual void OpenSellHeroHandler(OpenSellHeroCommand command)
    {
        OpenSellHero(command.Sender as HeroMenuViewModel);
    }

    public virtual void OpenHeroListHandler(OpenHeroListCommand command)
    {
        OpenHeroList(command.Sender as HeroMenuViewModel);
    }
}
