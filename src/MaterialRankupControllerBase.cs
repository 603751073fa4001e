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
/// Put any implementation code in the class MaterialRankupController in the MaterialRankupController.cs file. 
/// </summary>	
public class MaterialRankupControllerBase : Controller
{
    public MaterialRankupControllerBase()
    {
    }

    /// <summary>
    /// Initializes the specified ViewModel
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast assumes this controller only ever receives MaterialRankupViewModel instances;
        // any other type throws InvalidCastException here.
        this.InitializeMaterialRankup((MaterialRankupViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        // Returns a view model with an empty identifier, used when the framework needs a blank
        // instance of this type.
        return new MaterialRankupViewModel(string.Empty);
    }
	/// <summary>
	/// Called when MaterialRankupViewModel is initialized
	/// Chain: Controller.Initialize -> InitializeMaterialRankup 
	/// </summary>
	/// <remarks>
	/// Any mappings to view model properties should be done here
	/// The bound reactive properties do not leave the context of this method
	/// </remarks>
	public virtual void InitializeMaterialRankup (MaterialRankupViewModel viewModel) {
		// Each command is routed to a Handler method, which forwards to the overridable method of
		// the same base name, so subclasses override the plain methods rather than rebinding
		// actions.
		viewModel.DecreaseNumberTarget.Action = DecreaseNumberTargetHandler;
		viewModel.StartRankupMaterial.Action = StartRankupMaterialHandler;
		viewModel.ReloadMaterialRankup.Action = ReloadMaterialRankupHandler;
		viewModel.IncreaseNumberTarget.Action = IncreaseNumberTargetHandler;
		viewModel.ResetRankupMaterial.Action = ResetRankupMaterialHandler;
	}

	public virtual void DecreaseNumberTarget (MaterialRankupViewModel viewModel) {
	}

	public virtual void StartRankupMaterial (MaterialRankupViewModel viewModel) {
	}

	public virtual void ReloadMaterialRankup (MaterialRankupViewModel viewModel) {
	}

	public virtual void IncreaseNumberTarget (MaterialRankupViewModel viewModel) {
	}

	public virtual void ResetRankupMaterial (MaterialRankupViewModel viewModel) {
	}

	public virtual void DecreaseNumberTargetHandler (DecreaseNumberTargetCommand command) {
		// The "as" cast yields null when the sender is not a MaterialRankupViewModel, so overrides
		// must tolerate a null view model.
		DecreaseNumberTarget(command.Sender as MaterialRankupViewModel);
	}

	public virtual void StartRankupMaterialHandler (StartRankupMaterialCommand command) {
		StartRankupMaterial(command.Sender as MaterialRankupViewModel);
	}

	public virtual void ReloadMaterialRankupHandler (ReloadMaterialRankupCommand command) {
		ReloadMaterialRankup(command.Sender as MaterialRankupViewModel);
	}

	public virtual void IncreaseNumberTargetHandler (IncreaseNumberTargetCommand command) {
		IncreaseNumberTarget(command.Sender as MaterialRankupViewModel);
	}

	public virtual void ResetRankupMaterialHandler (ResetRankupMaterialCommand command) {
		ResetRankupMaterial(command.Sender as MaterialRankupViewModel);
	}
}
