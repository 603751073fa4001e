/*
 * Controller for HeroDeckViewModel that connects the view model's three commands to overridable
 * methods. Initialize runs the base setup, casts the view model and sets each command's Action to
 * a handler. The handlers cast command.Sender back to HeroDeckViewModel and call the matching
 * empty virtual method. InitCommonModel is the one case that also passes the whole command, not
 * just a field of it.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using TMPro;

public class HeroDeckControllerBase : Controller
{
	
	public HeroDeckControllerBase()
	{
	}
	
	public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		base.Initialize(viewModel);
		// The direct cast throws for a view model of another type, leaving the commands unwired.
		InitializeHeroDeck((HeroDeckViewModel)viewModel);
	}
	
	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
	{
	    // Creates a fresh view model whose identifier is an empty string.
	    return new HeroDeckViewModel(string.Empty);
	}	
	
	public virtual void InitializeHeroDeck(HeroDeckViewModel viewModel)
    {
        // Subscribe to the HeroDeckViewModel's LoadHeroDeck command
        viewModel.LoadHeroDeck.Action = LoadHeroDeckHandler;
        // Subscribe to the HeroDeckViewModel's InitCommonModel command
        viewModel.InitCommonModel.Action = InitCommonModelHandler;
        // Subscribe to the HeroDeckViewModel's LoadHeroDeckDone command
        viewModel.LoadHeroDeckDone.Action = LoadHeroDeckDoneHandler;
    }
        
    
    public virtual void LoadHeroDeck(HeroDeckViewModel viewModel)
    {
    }
    
    public virtual void LoadHeroDeckDone(HeroDeckViewModel viewModel)
    {
    }
    //Event Handlers
    public virtual void LoadHeroDeckHandler(LoadHeroDeckCommand command)
    {
        this.LoadHeroDeck(command.Sender as HeroDeckViewModel);
    }
    public virtual void InitCommonModelHandler(InitCommonModelCommand command)
    {
        // Forwards the command object itself as the second argument, so an override can read any
        // of its members, including Sender.
        this.InitCommonModel(command.Sender as HeroDeckViewModel, command);
    }
    public virtual void LoadHeroDeckDoneHandler(LoadHeroDeckDoneCommand command)
    {
        this.LoadHeroDeckDone(command.Sender as HeroDeckViewModel);
    }
    /// <summary>
    /// Empty by default, so the command does nothing unless a subclass overrides this.
    /// </summary>
    public virtual void InitCommonModel(HeroDeckViewModel viewModel, InitCommonModelCommand arg)
    {
    }
}
