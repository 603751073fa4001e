/*
 * Wires the clear-quest view model's close and quest-page commands to handlers. These handlers
 * cast the sender back to ClearQuestViewModel and call empty virtual hooks, which subclasses
 * override to supply the behavior.
 */
using uFrame.MVVM;

public class ClearQuestControllerBase : Controller
{
    public ClearQuestControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // Base setup runs first, then the view model is cast; a view model of another type makes
        // the cast throw.
        InitializeClearQuest(((ClearQuestViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new ClearQuestViewModel(string.Empty);
    }

    public virtual void InitializeClearQuest(ClearQuestViewModel viewModel)
    {
        viewModel.CloseClearQuest.Action = CloseClearQuestHandler;
        viewModel.OnQuestPage.Action = OnQuestPageHandler;
    }

    public virtual void CloseClearQuest(ClearQuestViewModel viewModel)
    {

    }

    public virtual void OnQuestPage(ClearQuestViewModel viewModel)
    {

    }

    public virtual void CloseClearQuestHandler(CloseClearQuestCommand command)
    {
        CloseClearQuest(command.Sender as ClearQuestViewModel);
    }

    public virtual void OnQuestPageHandler(OnQuestPageCommand command)
    {
        OnQuestPage(command.Sender as ClearQuestViewModel);
    }
}
