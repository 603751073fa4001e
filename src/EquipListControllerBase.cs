/*
 * Binds five equip list commands (sort direction change, page reload, reload done, lock and
 * unlock) to handlers. Each handler casts the sender to EquipListViewModel and calls an empty
 * virtual method. Initialize must run first, since it sets the actions. EquipListView starts the
 * cycle by executing ReloadPageEquipList once it has been shown.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the equip list commands to overridable methods, one per command.
/// </summary>
public class EquipListControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeEquipList(viewModel as EquipListViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new EquipListViewModel(string.Empty);
    }
    
    public virtual void InitializeEquipList(EquipListViewModel viewModel)
    {
        // Of the five commands, only ChangeSortDirectionEquipList carries an argument, a
        // SortDirection, the same type EquipService.GetAllUserEquipsByOrder takes to order the
        // equips.
        viewModel.ChangeSortDirectionEquipList.Action = ChangeSortDirectionEquipListHandler;
        viewModel.ReloadPageEquipList.Action = ReloadPageEquipListHandler;
        viewModel.UnLockEquipInList.Action = UnLockEquipInListHandler;
        viewModel.ReloadPageEquipListDone.Action = ReloadPageEquipListDoneHandler;
        viewModel.LockEquipInList.Action = LockEquipInListHandler;
    }
    
    public virtual void ChangeSortDirectionEquipList(EquipListViewModel viewModel, SortDirection arg)
    {
    
    }
    
    public virtual void ReloadPageEquipList(EquipListViewModel viewModel)
    {
    
    }
    
    public virtual void UnLockEquipInList(EquipListViewModel viewModel)
    {
    
    }
    
    public virtual void ReloadPageEquipListDone(EquipListViewModel viewModel)
    {
    
    }
    
    public virtual void LockEquipInList(EquipListViewModel viewModel)
    {
    
    }
    
    public virtual void ChangeSortDirectionEquipListHandler(ChangeSortDirectionEquipListCommand command)
    {
         // command.Argument passes through unchanged; the as cast gives a null view model when the
         // sender is of another type.
         ChangeSortDirectionEquipList(command.Sender as EquipListViewModel, command.Argument);
    }
    
    public virtual void ReloadPageEquipListHandler(ReloadPageEquipListCommand command)
    {
         ReloadPageEquipList(command.Sender as EquipListViewModel);
    }
    
    public virtual void UnLockEquipInListHandler(UnLockEquipInListCommand command)
    {
         UnLockEquipInList(command.Sender as EquipListViewModel);
    }
    
    public virtual void ReloadPageEquipListDoneHandler(ReloadPageEquipListDoneCommand command)
    {
         ReloadPageEquipListDone(command.Sender as EquipListViewModel);
    }
    
    public virtual void LockEquipInListHandler(LockEquipInListCommand command)
    {
         LockEquipInList(command.Sender as EquipListViewModel);
    }
}
