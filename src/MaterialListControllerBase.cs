using System;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class MaterialListControllerBase : Controller {

    public MaterialListControllerBase()
    {

    }


    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
		// Cast throws if the view model is not a MaterialListViewModel.
		InitializeMaterialList((MaterialListViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new MaterialListViewModel(string.Empty);
    }

    public virtual void InitializeMaterialList(MaterialListViewModel viewModel)
    {
        // Overrides of InitializeMaterialList must call the base method, or ReloadMaterialList
        // never reaches its handler.
        viewModel.ReloadMaterialList.Action = ReloadMaterialListHandler;
    }


    /// <summary>
    /// Use this handler when you need to make modifications to the viewmodel in response to the ReloadMaterialList signal.
    /// </summary>
    /// <param name="viewModel"></param>
    public virtual void ReloadMaterialList(MaterialListViewModel viewModel)
    {
    }

    /// <summary>
    /// This handler is called directly before the ReloadMaterialList.
    /// </summary>
    public virtual void ReloadMaterialListHandler(ReloadMaterialListCommand command)
    {
		// The as cast passes null when the sender is not a MaterialListViewModel, so
		// ReloadMaterialList overrides should check for it.
		ReloadMaterialList(command.Sender as MaterialListViewModel);    }
    
}
