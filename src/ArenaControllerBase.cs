/*
 * Initialize passes the view model to InitializeArena, which sets the Action of each of the ten
 * commands to its matching handler. Each handler recovers the ArenaViewModel from the command's
 * Sender and calls the virtual method of the same name, which does nothing until a subclass
 * overrides it. The tab-change handler forwards only the command's Argument. The page-index and
 * close handlers forward the whole command.
 */
using uFrame.MVVM;

/// <summary>
/// Routes the arena screen's commands (its tabs, pages, sort, refresh, rewards, battle, init and
/// close) to overridable methods.
/// </summary>
public class ArenaControllerBase : Controller
{
    public ArenaControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The hard cast throws InvalidCastException if the model is not an ArenaViewModel. It runs
        // after base.Initialize, so a model of the wrong type gets none of its commands wired.
        InitializeArena(((ArenaViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new ArenaViewModel(string.Empty);
    }

    public virtual void InitializeArena(ArenaViewModel viewModel)
    {
        // Each assignment replaces whatever Action the command held. An override of
        // InitializeArena that skips base leaves these commands without the routing below.
        viewModel.OnArenaTabChange.Action = OnArenaTabChangeHandler;
        viewModel.OnChangePageIndex.Action = OnChangePageIndexHandler;
        viewModel.SortArenaPool.Action = SortArenaPoolHandler;
        viewModel.OnGetReward.Action = OnGetRewardHandler;
        viewModel.GotoArenaBattle.Action = GotoArenaBattleHandler;
        viewModel.RefreshArenaPool.Action = RefreshArenaPoolHandler;
        viewModel.OnOpenPopupRewards.Action = OnOpenPopupRewardsHandler;
        viewModel.CloseCommonModel.Action = CloseCommonModelHandler;
        viewModel.OnInitArenaModel.Action = OnInitArenaModelHandler;
        viewModel.OnReadyForArena.Action = OnReadyForArenaHandler;
    }

    /// <summary>
    /// These are hooks for subclasses. The base bodies are empty, so a command with no override
    /// does nothing.
    /// </summary>
    public virtual void OnArenaTabChange(ArenaViewModel viewModel, ArenaTabType arg)
    {

    }

    public virtual void OnChangePageIndex(ArenaViewModel viewModel, OnChangePageIndexCommand arg)
    {

    }

    public virtual void SortArenaPool(ArenaViewModel viewModel)
    {

    }

    public virtual void OnGetReward(ArenaViewModel viewModel)
    {

    }

    public virtual void GotoArenaBattle(ArenaViewModel viewModel)
    {

    }

    public virtual void RefreshArenaPool(ArenaViewModel viewModel)
    {

    }

    public virtual void OnOpenPopupRewards(ArenaViewModel viewModel)
    {

    }

    public virtual void CloseCommonModel(ArenaViewModel viewModel, CloseCommonModelCommand arg)
    {

    }

    public virtual void OnInitArenaModel(ArenaViewModel viewModel)
    {

    }

    public virtual void OnReadyForArena(ArenaViewModel viewModel)
    {

    }

    public virtual void OnArenaTabChangeHandler(OnArenaTabChangeCommand command)
    {
        // The as cast yields null when Sender is missing or is not an ArenaViewModel, so overrides
        // get a null view model in that case. Only Argument is forwarded here.
        OnArenaTabChange(command.Sender as ArenaViewModel, command.Argument);
    }

    public virtual void OnChangePageIndexHandler(OnChangePageIndexCommand command)
    {
        // The whole command is forwarded because the hook's second parameter is
        // OnChangePageIndexCommand rather than a separate argument value.
        OnChangePageIndex(command.Sender as ArenaViewModel, command);
    }

    public virtual void SortArenaPoolHandler(SortArenaPoolCommand command)
    {
        SortArenaPool(command.Sender as ArenaViewModel);
    }

    public virtual void OnGetRewardHandler(OnGetRewardCommand command)
    {
        OnGetReward(command.Sender as ArenaViewModel);
    }

    public virtual void GotoArenaBattleHandler(GotoArenaBattleCommand command)
    {
        GotoArenaBattle(command.Sender as ArenaViewModel);
    }

    public virtual void RefreshArenaPoolHandler(RefreshArenaPoolCommand command)
    {
        RefreshArenaPool(command.Sender as ArenaViewModel);
    }

    public virtual void OnOpenPopupRewardsHandler(OnOpenPopupRewardsCommand command)
    {
        OnOpenPopupRewards(command.Sender as ArenaViewModel);
    }

    public virtual void CloseCommonModelHandler(CloseCommonModelCommand command)
    {
        CloseCommonModel(command.Sender as ArenaViewModel, command);
    }

    public virtual void OnInitArenaModelHandler(OnInitArenaModelCommand command)
    {
        OnInitArenaModel(command.Sender as ArenaViewModel);
    }

    public virtual void OnReadyForArenaHandler(OnReadyForArenaCommand command)
    {
        OnReadyForArena(command.Sender as ArenaViewModel);
    }
}
