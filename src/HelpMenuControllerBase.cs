/*
 * Base controller for the help menu. It creates empty HelpMenuViewModel instances and, on
 * initialization, routes the view model's LoadHelpMenu signal through LoadHelpMenuHandler to the
 * overridable LoadHelpMenu.
 */
using UnityEngine;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine.Events;

public class HelpMenuControllerBase : Controller
{
    public HelpMenuControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The as-cast gives null for a view model of any other type.
        InitializeHelpMenu(viewModel as HelpMenuViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new HelpMenuViewModel(string.Empty);
    }

    public virtual void InitializeHelpMenu(HelpMenuViewModel viewModel)
    {
        viewModel.LoadHelpMenu.Action = LoadHelpMenuHandler;
    }
		
    public virtual void LoadHelpMenu(HelpMenuViewModel viewModel)
    {

    }

    public virtual void LoadHelpMenuHandler(LoadHelpMenuCommand command)
    {
		// The command's Sender is treated as the view model that raised it; a sender of another
		// type reaches LoadHelpMenu as null.
		LoadHelpMenu(command.Sender as HelpMenuViewModel);
    }
}
