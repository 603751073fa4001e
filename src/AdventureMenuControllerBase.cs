/*
 * Binds an adventure-menu view model's three open commands to handler methods that forward to
 * empty virtual hooks. Initialize runs the base setup, then casts the view model and wires the
 * commands. Each handler casts the command's sender back to the menu view model and calls the
 * matching hook for a subclass to fill in.
 */
using uFrame.MVVM;

public class AdventureMenuControllerBase : Controller
{
    public AdventureMenuControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException if a view model of another type is passed.
        InitializeAdventureMenu(((AdventureMenuViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new AdventureMenuViewModel(string.Empty);
    }

    public virtual void InitializeAdventureMenu(AdventureMenuViewModel viewModel)
    {
        viewModel.OpenDungeon.Action = OpenDungeonHandler;
        viewModel.OpenTower.Action = OpenTowerHandler;
        viewModel.OpenAdventure.Action = OpenAdventureHandler;
    }

    public virtual void OpenDungeon(AdventureMenuViewModel viewModel)
    {

    }

    public virtual void OpenTower(AdventureMenuViewModel viewModel)
    {

    }

    public virtual void OpenAdventure(AdventureMenuViewModel viewModel)
    {

    }

    public virtual void OpenDungeonHandler(OpenDungeonCommand command)
    {
        OpenDungeon(command.Sender as AdventureMenuViewModel);
    }

    public virtual void OpenTowerHandler(OpenTowerCommand command)
    {
        OpenTower(command.Sender as AdventureMenuViewModel);
    }

    public virtual void OpenAdventureHandler(OpenAdventureCommand command)
    {
        OpenAdventure(command.Sender as AdventureMenuViewModel);
    }
}
