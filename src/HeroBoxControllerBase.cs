/*
 * Controller for HeroBoxViewModel that binds twenty-four commands to handlers when the framework
 * initializes the view model. The handlers come in three shapes. Most forward only the view model
 * taken from Sender. Several forward the view model plus a typed Argument: a column count, another
 * view model to bind, a sort filter, a clicked icon, a hero type, a sort type or a direction.
 * ExpandHeroBox forwards the whole command object. Every target method is an empty virtual hook,
 * so all listing, sorting, filtering, enabling and selection behaviour comes from a subclass
 * override.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroBoxControllerBase : uFrame.MVVM.Controller
{
    
    public HeroBoxControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // base.Initialize runs before any binding. The cast throws InvalidCastException for any
        // view model that is not a HeroBoxViewModel.
        base.Initialize(viewModel);
        this.InitializeHeroBox(((HeroBoxViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Supplies a new HeroBoxViewModel, built with string.Empty as its constructor argument,
        // when the framework needs a blank one.
        return new HeroBoxViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroBox(HeroBoxViewModel viewModel)
    {
        // Each assignment writes a separate command, so their order has no effect. A derived
        // InitializeHeroBox that reassigns one of them after calling base replaces that handler.
        viewModel.ExpandHeroBox.Action = this.ExpandHeroBoxHandler;
        viewModel.OnLoadHeroFromList.Action = this.OnLoadHeroFromListHandler;
        viewModel.SetColumnOfBox.Action = this.SetColumnOfBoxHandler;
        viewModel.AttachBinding.Action = this.AttachBindingHandler;
        viewModel.CreateHeroListCustomOnView.Action = this.CreateHeroListCustomOnViewHandler;
        viewModel.OpenPopupSortHeroBox.Action = this.OpenPopupSortHeroBoxHandler;
        viewModel.ResetBox.Action = this.ResetBoxHandler;
        viewModel.OnRefreshHeroComplete.Action = this.OnRefreshHeroCompleteHandler;
        viewModel.CreateHeroListOnView.Action = this.CreateHeroListOnViewHandler;
        viewModel.ChangeTabList.Action = this.ChangeTabListHandler;
        viewModel.OnClickHeroInBox.Action = this.OnClickHeroInBoxHandler;
        viewModel.OnLoadHero.Action = this.OnLoadHeroHandler;
        viewModel.OnLoadHeroComplete.Action = this.OnLoadHeroCompleteHandler;
        viewModel.OnDeselectAllHero.Action = this.OnDeselectAllHeroHandler;
        viewModel.OnResetHero.Action = this.OnResetHeroHandler;
        viewModel.OnRefreshHero.Action = this.OnRefreshHeroHandler;
        viewModel.OnSelectDefaultHero.Action = this.OnSelectDefaultHeroHandler;
        viewModel.OnHeroListFilter.Action = this.OnHeroListFilterHandler;
        viewModel.OnHeroListSort.Action = this.OnHeroListSortHandler;
        viewModel.OnHeroListDirection.Action = this.OnHeroListDirectionHandler;
        viewModel.OnDisableNormalHero.Action = this.OnDisableNormalHeroHandler;
        viewModel.OnEnableNormalHero.Action = this.OnEnableNormalHeroHandler;
        viewModel.OnDisableAllHero.Action = this.OnDisableAllHeroHandler;
        viewModel.OnEnableAllHero.Action = this.OnEnableAllHeroHandler;
    }
    
    /// <summary>
    /// Payload-free hooks. The matching handler reaches each one with only the Sender view model,
    /// which is null if Sender was some other type.
    /// </summary>
    public virtual void OnLoadHeroFromList(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void CreateHeroListCustomOnView(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void ResetBox(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnRefreshHeroComplete(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void CreateHeroListOnView(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void ChangeTabList(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnLoadHero(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnLoadHeroComplete(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnDeselectAllHero(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnResetHero(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnRefreshHero(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnSelectDefaultHero(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnDisableNormalHero(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnEnableNormalHero(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnDisableAllHero(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void OnEnableAllHero(HeroBoxViewModel viewModel)
    {
    }
    
    public virtual void ExpandHeroBoxHandler(ExpandHeroBoxCommand command)
    {
        // Unlike the other handlers, this one passes the command itself. The override therefore
        // sees Sender and every field the command carries, not a single Argument.
        this.ExpandHeroBox((command.Sender as HeroBoxViewModel), command);
    }
    
    public virtual void OnLoadHeroFromListHandler(OnLoadHeroFromListCommand command)
    {
        this.OnLoadHeroFromList((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void SetColumnOfBoxHandler(SetColumnOfBoxCommand command)
    {
        // The int Argument is forwarded without a range check, so zero or negative values reach
        // SetColumnOfBox as they are.
        this.SetColumnOfBox((command.Sender as HeroBoxViewModel), command.Argument);
    }
    
    public virtual void AttachBindingHandler(AttachBindingCommand command)
    {
        // Argument is typed as the base ViewModel, so any view model can arrive, and an override
        // must cast it to the type it expects.
        this.AttachBinding((command.Sender as HeroBoxViewModel), command.Argument);
    }
    
    public virtual void CreateHeroListCustomOnViewHandler(CreateHeroListCustomOnViewCommand command)
    {
        this.CreateHeroListCustomOnView((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OpenPopupSortHeroBoxHandler(OpenPopupSortHeroBoxCommand command)
    {
        // The HeroSortFilter Argument goes to the hook unchanged, along with the box view model.
        this.OpenPopupSortHeroBox((command.Sender as HeroBoxViewModel), command.Argument);
    }
    
    public virtual void ResetBoxHandler(ResetBoxCommand command)
    {
        this.ResetBox((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnRefreshHeroCompleteHandler(OnRefreshHeroCompleteCommand command)
    {
        this.OnRefreshHeroComplete((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void CreateHeroListOnViewHandler(CreateHeroListOnViewCommand command)
    {
        this.CreateHeroListOnView((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void ChangeTabListHandler(ChangeTabListCommand command)
    {
        this.ChangeTabList((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnClickHeroInBoxHandler(OnClickHeroInBoxCommand command)
    {
        // The hook receives both the box view model and the HeroIconViewModel carried as Argument.
        this.OnClickHeroInBox((command.Sender as HeroBoxViewModel), command.Argument);
    }
    
    public virtual void OnLoadHeroHandler(OnLoadHeroCommand command)
    {
        this.OnLoadHero((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnLoadHeroCompleteHandler(OnLoadHeroCompleteCommand command)
    {
        this.OnLoadHeroComplete((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnDeselectAllHeroHandler(OnDeselectAllHeroCommand command)
    {
        this.OnDeselectAllHero((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnResetHeroHandler(OnResetHeroCommand command)
    {
        this.OnResetHero((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnRefreshHeroHandler(OnRefreshHeroCommand command)
    {
        this.OnRefreshHero((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnSelectDefaultHeroHandler(OnSelectDefaultHeroCommand command)
    {
        this.OnSelectDefaultHero((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnHeroListFilterHandler(OnHeroListFilterCommand command)
    {
        // Filter, sort and direction are three separate commands, each with one typed Argument
        // (HeroType, HeroSortType, SortDirection). Combining them into one ordering is left to the
        // overrides.
        this.OnHeroListFilter((command.Sender as HeroBoxViewModel), command.Argument);
    }
    
    public virtual void OnHeroListSortHandler(OnHeroListSortCommand command)
    {
        this.OnHeroListSort((command.Sender as HeroBoxViewModel), command.Argument);
    }
    
    public virtual void OnHeroListDirectionHandler(OnHeroListDirectionCommand command)
    {
        this.OnHeroListDirection((command.Sender as HeroBoxViewModel), command.Argument);
    }
    
    public virtual void OnDisableNormalHeroHandler(OnDisableNormalHeroCommand command)
    {
        this.OnDisableNormalHero((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnEnableNormalHeroHandler(OnEnableNormalHeroCommand command)
    {
        this.OnEnableNormalHero((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnDisableAllHeroHandler(OnDisableAllHeroCommand command)
    {
        this.OnDisableAllHero((command.Sender as HeroBoxViewModel));
    }
    
    public virtual void OnEnableAllHeroHandler(OnEnableAllHeroCommand command)
    {
        this.OnEnableAllHero((command.Sender as HeroBoxViewModel));
    }
    
    /// <summary>
    /// arg is the full ExpandHeroBoxCommand. Its Sender is the same object as viewModel whenever
    /// the as cast succeeded.
    /// </summary>
    public virtual void ExpandHeroBox(HeroBoxViewModel viewModel, ExpandHeroBoxCommand arg)
    {
    }
    
    /// <summary>
    /// Empty hook that receives the unchecked int from SetColumnOfBoxHandler.
    /// </summary>
    public virtual void SetColumnOfBox(HeroBoxViewModel viewModel, int arg)
    {
    }
    
    public virtual void AttachBinding(HeroBoxViewModel viewModel, ViewModel arg)
    {
    }
    
    public virtual void OpenPopupSortHeroBox(HeroBoxViewModel viewModel, HeroSortFilter arg)
    {
    }
    
    /// <summary>
    /// Empty here. An override receives the owning box view model and the icon view model passed as
    /// Argument.
    /// </summary>
    public virtual void OnClickHeroInBox(HeroBoxViewModel viewModel, HeroIconViewModel arg)
    {
    }
    
    public virtual void OnHeroListFilter(HeroBoxViewModel viewModel, HeroType arg)
    {
    }
    
    public virtual void OnHeroListSort(HeroBoxViewModel viewModel, HeroSortType arg)
    {
    }
    
    /// <summary>
    /// SortDirection is forwarded as given. Because the hook is empty, a direction change has no
    /// effect without an override.
    /// </summary>
    public virtual void OnHeroListDirection(HeroBoxViewModel viewModel, SortDirection arg)
    {
    }
}
