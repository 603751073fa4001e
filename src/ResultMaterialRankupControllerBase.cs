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
/// Put any implementation code in the class ResultMaterialRankupController in the ResultMaterialRankupController.cs file. 
/// </summary>	
public class ResultMaterialRankupControllerBase : Controller
{
    public ResultMaterialRankupControllerBase()
    {
    }

    /// <summary>
    /// Initializes the specified ViewModel
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast assumes only ResultMaterialRankupViewModel instances reach this controller.
        this.InitializeResultMaterialRankup((ResultMaterialRankupViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        // Supplies a blank result view model with an empty identifier.
        return new ResultMaterialRankupViewModel(string.Empty);
    }
	/// <summary>
	/// Called when ResultMaterialRankupViewModel is initialized
	/// Chain: Controller.Initialize -> InitializeResultMaterialRankup 
	/// </summary>
	/// <remarks>
	/// Any mappings to view model properties should be done here
	/// The bound reactive properties do not leave the context of this method
	/// </remarks>
	public virtual void InitializeResultMaterialRankup (ResultMaterialRankupViewModel viewModel) {
	}
}
