/*
 * Connects the equip collection's four commands to virtual methods that are empty here. Initialize
 * wires each command's Action to a handler. Each handler casts the sender to the collection view
 * model and passes it on, adding the sort direction for ChangeSortCollectionEquip.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the equip collection commands to overridable methods, one per command.
/// </summary>
public class EquipCollectionControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeEquipCollection(viewModel as EquipCollectionViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new EquipCollectionViewModel(string.Empty);
    }
    
    public virtual void InitializeEquipCollection(EquipCollectionViewModel viewModel)
    {
        viewModel.FilterEquipCollection.Action = FilterEquipCollectionHandler;
        viewModel.ReloadPageCollectionEquipDone.Action = ReloadPageCollectionEquipDoneHandler;
        viewModel.ChangeSortCollectionEquip.Action = ChangeSortCollectionEquipHandler;
        viewModel.ReloadPageCollectionEquip.Action = ReloadPageCollectionEquipHandler;
    }
    
    /// <summary>
    /// The subclass calls this base method first and then sets Visible on every equip. It is also
    /// reached after a category tab is selected.
    /// </summary>
    public virtual void FilterEquipCollection(EquipCollectionViewModel viewModel)
    {
    
    }
    
    /// <summary>
    /// The subclass executes the Done command at the end of each reload but does not override this
    /// method, so by default the signal ends here.
    /// </summary>
    public virtual void ReloadPageCollectionEquipDone(EquipCollectionViewModel viewModel)
    {
    
    }
    
    public virtual void ChangeSortCollectionEquip(EquipCollectionViewModel viewModel, SortDirection arg)
    {
    
    }
    
    /// <summary>
    /// The view executes this command once it is shown.
    /// </summary>
    public virtual void ReloadPageCollectionEquip(EquipCollectionViewModel viewModel)
    {
    
    }
    
    public virtual void FilterEquipCollectionHandler(FilterEquipCollectionCommand command)
    {
         FilterEquipCollection(command.Sender as EquipCollectionViewModel);
    }
    
    public virtual void ReloadPageCollectionEquipDoneHandler(ReloadPageCollectionEquipDoneCommand command)
    {
         ReloadPageCollectionEquipDone(command.Sender as EquipCollectionViewModel);
    }
    
    public virtual void ChangeSortCollectionEquipHandler(ChangeSortCollectionEquipCommand command)
    {
         // The argument is the new SortDirection, which the subclass stores on the view model.
         ChangeSortCollectionEquip(command.Sender as EquipCollectionViewModel, command.Argument);
    }
    
    public virtual void ReloadPageCollectionEquipHandler(ReloadPageCollectionEquipCommand command)
    {
         ReloadPageCollectionEquip(command.Sender as EquipCollectionViewModel);
    }
}
