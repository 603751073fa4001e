/*
 * Controller for HeroDeckSlotViewModel that connects the view model's two commands, load and
 * click, to overridable methods. Initialize runs the base setup, casts the view model and sets
 * each command's Action to a handler. Each handler casts command.Sender back to
 * HeroDeckSlotViewModel and calls an empty virtual method. Only a subclass override gives either
 * command an effect.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using TMPro;

public class HeroDeckSlotControllerBase : Controller
{
	
	public HeroDeckSlotControllerBase()
	{
	}
	
	public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		base.Initialize(viewModel);
		// The direct cast throws for any other view model type, so neither command is wired in
		// that case.
		InitializeHeroDeckSlot((HeroDeckSlotViewModel)viewModel);
	}
	
	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
	{
	    // Creates a fresh view model whose identifier is an empty string.
	    return new HeroDeckSlotViewModel(string.Empty);
	}	
	
	public virtual void InitializeHeroDeckSlot(HeroDeckSlotViewModel viewModel)
    {
        // Subscribe to the HeroDeckSlotViewModel's LoadHeroDeckSlot command
        viewModel.LoadHeroDeckSlot.Action = LoadHeroDeckSlotHandler;
        // Subscribe to the HeroDeckSlotViewModel's ClickHeroDeckSlot command
        viewModel.ClickHeroDeckSlot.Action = ClickHeroDeckSlotHandler;
    }
        
    
    public virtual void LoadHeroDeckSlot(HeroDeckSlotViewModel viewModel)
    {
    }
    
    public virtual void ClickHeroDeckSlot(HeroDeckSlotViewModel viewModel)
    {
    }
    //Event Handlers
    public virtual void LoadHeroDeckSlotHandler(LoadHeroDeckSlotCommand command)
    {
        // The as cast yields null for a sender of another type, and that null is passed through to
        // the override.
        this.LoadHeroDeckSlot(command.Sender as HeroDeckSlotViewModel);
    }
    public virtual void ClickHeroDeckSlotHandler(ClickHeroDeckSlotCommand command)
    {
        this.ClickHeroDeckSlot(command.Sender as HeroDeckSlotViewModel);
    }
}
