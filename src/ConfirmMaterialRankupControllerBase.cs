/*
 * Ties ConfirmMaterialRankupViewModel into the controller lifecycle: Initialize runs the base
 * setup, then passes the cast view model to an overridable hook that does nothing here.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ConfirmMaterialRankupControllerBase : Controller {

    public ConfirmMaterialRankupControllerBase()
    {

    }


    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
		// The direct cast throws InvalidCastException if a view model of any other type is passed
		// in.
		InitializeConfirmMaterialRankup((ConfirmMaterialRankupViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new ConfirmMaterialRankupViewModel(string.Empty);
    }

    public virtual void InitializeConfirmMaterialRankup(ConfirmMaterialRankupViewModel viewModel)
    {
    }

    
    
}
