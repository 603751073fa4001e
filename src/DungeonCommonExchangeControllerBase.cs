/*
 * Binds the three commands of the common dungeon exchange view model to handlers. Each handler
 * takes the sender as a DungeonCommonExchangeViewModel and calls a matching virtual method. Those
 * methods are empty here, so exchanging, updating or reloading packs does nothing unless a
 * subclass overrides them and Initialize has run.
 */
using System;
using UnityEngine;


public class DungeonCommonExchangeControllerBase : uFrame.MVVM.Controller
{
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The direct cast throws InvalidCastException for any other view model type, after the
        // base setup has already run.
        this.InitializeDungeonCommonExchange(((DungeonCommonExchangeViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new DungeonCommonExchangeViewModel(string.Empty);
    }
    
    public virtual void InitializeDungeonCommonExchange(DungeonCommonExchangeViewModel viewModel)
    {
        // Replaces any delegate these commands held, and an override that skips base leaves them
        // unbound.
        viewModel.ExchangeDungeonCommonPack.Action = new System.Action<ExchangeDungeonCommonPackCommand>(this.ExchangeDungeonCommonPackHandler);
        viewModel.UpdateDungeonCommonPacks.Action = new System.Action<UpdateDungeonCommonPacksCommand>(this.UpdateDungeonCommonPacksHandler);
        viewModel.ReloadDungeonCommonExchange.Action = new System.Action<ReloadDungeonCommonExchangeCommand>(this.ReloadDungeonCommonExchangeHandler);
    }
    
    public virtual void ExchangeDungeonCommonPack(DungeonCommonExchangeViewModel viewModel)
    {
    }
    
    public virtual void UpdateDungeonCommonPacks(DungeonCommonExchangeViewModel viewModel)
    {
    }
    
    public virtual void ReloadDungeonCommonExchange(DungeonCommonExchangeViewModel viewModel)
    {
    }
    
    public virtual void ExchangeDungeonCommonPackHandler(ExchangeDungeonCommonPackCommand command)
    {
        // The as cast passes null when the sender has another type.
        this.ExchangeDungeonCommonPack(command.Sender as DungeonCommonExchangeViewModel);
    }
    
    public virtual void UpdateDungeonCommonPacksHandler(UpdateDungeonCommonPacksCommand command)
    {
        this.UpdateDungeonCommonPacks(command.Sender as DungeonCommonExchangeViewModel);
    }
    
    public virtual void ReloadDungeonCommonExchangeHandler(ReloadDungeonCommonExchangeCommand command)
    {
        this.ReloadDungeonCommonExchange(command.Sender as DungeonCommonExchangeViewModel);
    }
}
