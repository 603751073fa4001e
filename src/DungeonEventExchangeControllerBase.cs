/*
 * Connects the event dungeon exchange view model's three commands (updating packs, exchanging a
 * pack and reloading) to handlers that pass the sender on to virtual methods of the same names.
 * All three methods are empty here, so a subclass supplies the behaviour, and Initialize must bind
 * the commands first.
 */
using System;
using UnityEngine;


public class DungeonEventExchangeControllerBase : uFrame.MVVM.Controller
{
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // Base setup runs first, then a direct cast that throws InvalidCastException unless the
        // view model is a DungeonEventExchangeViewModel.
        this.InitializeDungeonEventExchange(((DungeonEventExchangeViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new DungeonEventExchangeViewModel(string.Empty);
    }
    
    public virtual void InitializeDungeonEventExchange(DungeonEventExchangeViewModel viewModel)
    {
        // Overriding this without calling base leaves all three commands with no handler.
        viewModel.UpdateDungeonEventPacks.Action = new System.Action<UpdateDungeonEventPacksCommand>(this.UpdateDungeonEventPacksHandler);
        viewModel.ExchangeDungeonEventPack.Action = new System.Action<ExchangeDungeonEventPackCommand>(this.ExchangeDungeonEventPackHandler);
        viewModel.ReloadDungeonEventExchange.Action = new System.Action<ReloadDungeonEventExchangeCommand>(this.ReloadDungeonEventExchangeHandler);
    }
    
    public virtual void UpdateDungeonEventPacks(DungeonEventExchangeViewModel viewModel)
    {
    }
    
    public virtual void ExchangeDungeonEventPack(DungeonEventExchangeViewModel viewModel)
    {
    }
    
    public virtual void ReloadDungeonEventExchange(DungeonEventExchangeViewModel viewModel)
    {
    }
    
    public virtual void UpdateDungeonEventPacksHandler(UpdateDungeonEventPacksCommand command)
    {
        // Uses an as cast, so the hook gets null for a sender of another type.
        this.UpdateDungeonEventPacks(command.Sender as DungeonEventExchangeViewModel);
    }
    
    public virtual void ExchangeDungeonEventPackHandler(ExchangeDungeonEventPackCommand command)
    {
        this.ExchangeDungeonEventPack(command.Sender as DungeonEventExchangeViewModel);
    }
    
    public virtual void ReloadDungeonEventExchangeHandler(ReloadDungeonEventExchangeCommand command)
    {
        this.ReloadDungeonEventExchange(command.Sender as DungeonEventExchangeViewModel);
    }
}
