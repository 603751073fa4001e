/*
 * Controller for a dungeon-schedule row view model with no commands: Initialize casts the view
 * model and calls the empty InitializeDungeonScheduleRow, and CreateEmpty returns a row built with
 * an empty string.
 */
using uFrame.MVVM;

public class DungeonScheduleRowControllerBase : Controller
{
    public DungeonScheduleRowControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeDungeonScheduleRow(((DungeonScheduleRowViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new DungeonScheduleRowViewModel(string.Empty);
    }

    public virtual void InitializeDungeonScheduleRow(DungeonScheduleRowViewModel viewModel)
    {

    }
}
