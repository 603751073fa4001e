using System;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using UniRx;
using MiniJSON;
/// <summary>
/// Put any implementation code in the class MaterialTypeTabController in the MaterialTypeTabController.cs file. 
/// </summary>	
public class MaterialTypeTabControllerBase : Controller
{
    public MaterialTypeTabControllerBase()
    {
    }

    /// <summary>
    /// Initializes the specified ViewModel
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast assumes only MaterialTypeTabViewModel instances reach this controller; any
        // other type throws here.
        this.InitializeMaterialTypeTab((MaterialTypeTabViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new MaterialTypeTabViewModel(string.Empty);
    }
	/// <summary>
	/// Called when MaterialTypeTabViewModel is initialized
	/// Chain: Controller.Initialize -> InitializeMaterialTypeTab 
	/// </summary>
	/// <remarks>
	/// Any mappings to view model properties should be done here
	/// The bound reactive properties do not leave the context of this method
	/// </remarks>
	public virtual void InitializeMaterialTypeTab (MaterialTypeTabViewModel viewModel) {
		// The command is wired to the handler, which forwards to the overridable
		// ReloadMaterialsInType.
		viewModel.ReloadMaterialsInType.Action = ReloadMaterialsInTypeHandler;
	}

	public virtual void ReloadMaterialsInType (MaterialTypeTabViewModel viewModel) {
	}

	public virtual void ReloadMaterialsInTypeHandler (ReloadMaterialsInTypeCommand command) {
		// Sender is cast with "as", so a sender of another type arrives as null.
		ReloadMaterialsInType(command.Sender as MaterialTypeTabViewModel);
	}
}
