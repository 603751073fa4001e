using System;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class MaterialControllerBase : Controller {

    public MaterialControllerBase()
    {

    }


    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
		// Cast throws if the view model is not a MaterialViewModel.
		InitializeMaterial((MaterialViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new MaterialViewModel(string.Empty);
    }

    public virtual void InitializeMaterial(MaterialViewModel viewModel)
    {
        // Overrides of InitializeMaterial must call the base method, or SelectThisMaterial is
        // never routed to its handler.
        viewModel.SelectThisMaterial.Action = SelectThisMaterialHandler;
    }


    /// <summary>
    /// Use this handler when you need to make modifications to the viewmodel in response to the SelectThisMaterial signal.
    /// </summary>
    /// <param name="viewModel"></param>
    public virtual void SelectThisMaterial(MaterialViewModel viewModel)
    {
    }

    /// <summary>
    /// This handler is called directly before the SelectThisMaterial.
    /// </summary>
    public virtual void SelectThisMaterialHandler(SelectThisMaterialCommand command)
    {
		// A sender that is not a MaterialViewModel arrives here as null instead of throwing.
		SelectThisMaterial(command.Sender as MaterialViewModel);    }
    
}
