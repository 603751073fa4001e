/*
 * Controller for HeroBattleDeckViewModel that routes the view model's twelve commands to
 * overridable methods. Initialize runs the base setup, casts the view model and sets each
 * command's Action to a matching handler here. Each handler casts command.Sender back to
 * HeroBattleDeckViewModel and forwards it, plus the command argument for the two slot commands, to
 * a virtual method. Every one of those methods is empty, so a subclass must override them to give
 * any command an effect. Overriding a handler instead changes how the sender and argument are
 * extracted.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using TMPro;

public class HeroBattleDeckControllerBase : Controller
{
	
	public HeroBattleDeckControllerBase()
	{
	}
	
	/// <summary>
	/// The base initialization runs before the commands are wired. The direct cast throws
	/// InvalidCastException for any other view model type, so in that case no command gets an
	/// Action.
	/// </summary>
	public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		base.Initialize(viewModel);
		InitializeHeroBattleDeck((HeroBattleDeckViewModel)viewModel);
	}
	
	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
	{
	    // Creates a fresh view model whose identifier is an empty string.
	    return new HeroBattleDeckViewModel(string.Empty);
	}	
	
	/// <summary>
	/// This binding is one-to-one: LoadBattleDeck maps to LoadBattleDeckHandler, and so on for all
	/// twelve. A new command on the view model stays unhandled until a line is added here.
	/// </summary>
	public virtual void InitializeHeroBattleDeck(HeroBattleDeckViewModel viewModel)
    {
        // Subscribe to the HeroBattleDeckViewModel's LoadBattleDeck command
        viewModel.LoadBattleDeck.Action = LoadBattleDeckHandler;
        // Subscribe to the HeroBattleDeckViewModel's DisbandDeck command
        viewModel.DisbandDeck.Action = DisbandDeckHandler;
        // Subscribe to the HeroBattleDeckViewModel's AutoFormation command
        viewModel.AutoFormation.Action = AutoFormationHandler;
        // Subscribe to the HeroBattleDeckViewModel's OpenFormation command
        viewModel.OpenFormation.Action = OpenFormationHandler;
        // Subscribe to the HeroBattleDeckViewModel's OpenHeroDeck command
        viewModel.OpenHeroDeck.Action = OpenHeroDeckHandler;
        // Subscribe to the HeroBattleDeckViewModel's SelectBattleDeckSlot command
        viewModel.SelectBattleDeckSlot.Action = SelectBattleDeckSlotHandler;
        // Subscribe to the HeroBattleDeckViewModel's ClickBattleDeckSlot command
        viewModel.ClickBattleDeckSlot.Action = ClickBattleDeckSlotHandler;
        // Subscribe to the HeroBattleDeckViewModel's LoadCurrentDeck command
        viewModel.LoadCurrentDeck.Action = LoadCurrentDeckHandler;
        // Subscribe to the HeroBattleDeckViewModel's PagingBattleDeck command
        viewModel.PagingBattleDeck.Action = PagingBattleDeckHandler;
        // Subscribe to the HeroBattleDeckViewModel's PreviousBattleDeck command
        viewModel.PreviousBattleDeck.Action = PreviousBattleDeckHandler;
        // Subscribe to the HeroBattleDeckViewModel's NextBattleDeck command
        viewModel.NextBattleDeck.Action = NextBattleDeckHandler;
        // Subscribe to the HeroBattleDeckViewModel's LoadBattleDeckDone command
        viewModel.LoadBattleDeckDone.Action = LoadBattleDeckDoneHandler;
    }
        
    
    public virtual void LoadBattleDeck(HeroBattleDeckViewModel viewModel)
    {
    }
    
    public virtual void DisbandDeck(HeroBattleDeckViewModel viewModel)
    {
    }
    
    public virtual void AutoFormation(HeroBattleDeckViewModel viewModel)
    {
    }
    
    public virtual void OpenFormation(HeroBattleDeckViewModel viewModel)
    {
    }
    
    public virtual void OpenHeroDeck(HeroBattleDeckViewModel viewModel)
    {
    }

    public virtual void LoadCurrentDeck(HeroBattleDeckViewModel viewModel)
    {
    }
    
    public virtual void PagingBattleDeck(HeroBattleDeckViewModel viewModel)
    {
    }
    
    public virtual void PreviousBattleDeck(HeroBattleDeckViewModel viewModel)
    {
    }
    
    public virtual void NextBattleDeck(HeroBattleDeckViewModel viewModel)
    {
    }
    
    public virtual void LoadBattleDeckDone(HeroBattleDeckViewModel viewModel)
    {
    }
    //Event Handlers
    public virtual void LoadBattleDeckHandler(LoadBattleDeckCommand command)
    {
        // The as cast gives null when the sender is not a HeroBattleDeckViewModel, so overrides of
        // the forwarded methods can receive null.
        this.LoadBattleDeck(command.Sender as HeroBattleDeckViewModel);
    }
    public virtual void DisbandDeckHandler(DisbandDeckCommand command)
    {
        this.DisbandDeck(command.Sender as HeroBattleDeckViewModel);
    }
    public virtual void AutoFormationHandler(AutoFormationCommand command)
    {
        this.AutoFormation(command.Sender as HeroBattleDeckViewModel);
    }
    public virtual void OpenFormationHandler(OpenFormationCommand command)
    {
        this.OpenFormation(command.Sender as HeroBattleDeckViewModel);
    }
    public virtual void OpenHeroDeckHandler(OpenHeroDeckCommand command)
    {
        this.OpenHeroDeck(command.Sender as HeroBattleDeckViewModel);
    }
    public virtual void SelectBattleDeckSlotHandler(SelectBattleDeckSlotCommand command)
    {
        // The only handlers that forward command.Argument are this one and
        // ClickBattleDeckSlotHandler. Here the argument goes through as a string.
        this.SelectBattleDeckSlot(command.Sender as HeroBattleDeckViewModel, command.Argument);
    }
    public virtual void ClickBattleDeckSlotHandler(ClickBattleDeckSlotCommand command)
    {
        // Here the argument is forwarded as the HeroDeckSlotViewModel of the clicked slot.
        this.ClickBattleDeckSlot(command.Sender as HeroBattleDeckViewModel, command.Argument);
    }
    public virtual void LoadCurrentDeckHandler(LoadCurrentDeckCommand command)
    {
        this.LoadCurrentDeck(command.Sender as HeroBattleDeckViewModel);
    }
    public virtual void PagingBattleDeckHandler(PagingBattleDeckCommand command)
    {
        this.PagingBattleDeck(command.Sender as HeroBattleDeckViewModel);
    }
    public virtual void PreviousBattleDeckHandler(PreviousBattleDeckCommand command)
    {
        this.PreviousBattleDeck(command.Sender as HeroBattleDeckViewModel);
    }
    public virtual void NextBattleDeckHandler(NextBattleDeckCommand command)
    {
        this.NextBattleDeck(command.Sender as HeroBattleDeckViewModel);
    }
    public virtual void LoadBattleDeckDoneHandler(LoadBattleDeckDoneCommand command)
    {
        this.LoadBattleDeckDone(command.Sender as HeroBattleDeckViewModel);
    }
    /// <summary>
    /// Receives the string argument from SelectBattleDeckSlotHandler. It is empty here, so
    /// selecting does nothing unless overridden.
    /// </summary>
    public virtual void SelectBattleDeckSlot(HeroBattleDeckViewModel viewModel, string arg)
    {
    }
    
    /// <summary>
    /// Receives the clicked slot's view model from ClickBattleDeckSlotHandler. It is empty here, so
    /// clicking does nothing unless overridden.
    /// </summary>
    public virtual void ClickBattleDeckSlot(HeroBattleDeckViewModel viewModel, HeroDeckSlotViewModel arg)
    {
    }
}
