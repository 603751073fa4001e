/*
 * Wires the exchange pack view model's SelectThisDungeonPack command to a handler that passes the
 * sending view model to an empty virtual method for subclasses to fill in.
 */
using System;
using UnityEngine;


public class DungeonExchangePackControllerBase : uFrame.MVVM.Controller
{
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // Throws InvalidCastException if handed any view model other than
        // DungeonExchangePackViewModel.
        this.InitializeDungeonExchangePack(((DungeonExchangePackViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new DungeonExchangePackViewModel(string.Empty);
    }
    
    public virtual void InitializeDungeonExchangePack(DungeonExchangePackViewModel viewModel)
    {
        viewModel.SelectThisDungeonPack.Action = new System.Action<SelectThisDungeonPackCommand>(this.SelectThisDungeonPackHandler);
    }
    
    public virtual void SelectThisDungeonPack(DungeonExchangePackViewModel viewModel)
    {
    }
    
    public virtual void SelectThisDungeonPackHandler(SelectThisDungeonPackCommand command)
    {
        // A sender of another type becomes null here.
        this.SelectThisDungeonPack(command.Sender as DungeonExchangePackViewModel);
    }
}
