/*
 * Routes the day button's click command to the overridable OnClick hook, which is empty here.
 */
using uFrame.MVVM;

public class DungeonScheduleDayButtonControllerBase : Controller
{
    public DungeonScheduleDayButtonControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeDungeonScheduleDayButton(((DungeonScheduleDayButtonViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new DungeonScheduleDayButtonViewModel(string.Empty);
    }

    public virtual void InitializeDungeonScheduleDayButton(DungeonScheduleDayButtonViewModel viewModel)
    {
        // A subclass overriding this method must call it too, or OnClickHandler is never attached.
        viewModel.OnClick.Action = OnClickHandler;
    }

    public virtual void OnClick(DungeonScheduleDayButtonViewModel viewModel)
    {

    }

    public virtual void OnClickHandler(OnClickCommand command)
    {
        // A sender of another type reaches OnClick as null.
        OnClick(command.Sender as DungeonScheduleDayButtonViewModel);
    }
}
