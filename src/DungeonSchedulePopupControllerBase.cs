/*
 * Connects the dungeon-schedule popup's four commands to handlers. Close and show forward only the
 * sending view model, while load-day and set-current-day-button also forward the command's
 * argument to their hook. All hooks are empty virtual methods for a subclass to override.
 */
using uFrame.MVVM;

public class DungeonSchedulePopupControllerBase : Controller
{
    public DungeonSchedulePopupControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeDungeonSchedulePopup(((DungeonSchedulePopupViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new DungeonSchedulePopupViewModel(string.Empty);
    }

    public virtual void InitializeDungeonSchedulePopup(DungeonSchedulePopupViewModel viewModel)
    {
        viewModel.Close.Action = CloseHandler;
        viewModel.LoadDay.Action = LoadDayHandler;
        viewModel.SetCurrentDayButton.Action = SetCurrentDayButtonHandler;
        viewModel.OnShow.Action = OnShowHandler;
    }

    public virtual void Close(DungeonSchedulePopupViewModel viewModel)
    {

    }

    public virtual void OnShow(DungeonSchedulePopupViewModel viewModel)
    {

    }

    public virtual void CloseHandler(CloseCommand command)
    {
        Close(command.Sender as DungeonSchedulePopupViewModel);
    }

    public virtual void LoadDayHandler(LoadDayCommand command)
    {
        // The command's argument arrives as a long and goes to LoadDay unchanged.
        LoadDay(command.Sender as DungeonSchedulePopupViewModel, command.Argument);
    }

    public virtual void SetCurrentDayButtonHandler(SetCurrentDayButtonCommand command)
    {
        // Passes along the day-button view model the command carries, alongside the popup that
        // sent it.
        SetCurrentDayButton(command.Sender as DungeonSchedulePopupViewModel, command.Argument);
    }

    public virtual void OnShowHandler(OnShowCommand command)
    {
        // If the sender is not a DungeonSchedulePopupViewModel, OnShow receives null.
        OnShow(command.Sender as DungeonSchedulePopupViewModel);
    }

    public virtual void LoadDay(DungeonSchedulePopupViewModel viewModel, long arg)
    {

    }

    public virtual void SetCurrentDayButton(DungeonSchedulePopupViewModel viewModel, DungeonScheduleDayButtonViewModel arg)
    {

    }
}
