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
/// Put any implementation code in the class MiscController in the MiscController.cs file. 
/// </summary>	
public class MiscControllerBase : Controller
{
    public MiscControllerBase()
    {
    }

    /// <summary>
    /// Initializes the specified ViewModel
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast assumes only MiscViewModel instances reach this controller.
        this.InitializeMisc((MiscViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        // Supplies a blank MiscViewModel with an empty identifier.
        return new MiscViewModel(string.Empty);
    }
	/// <summary>
	/// Called when MiscViewModel is initialized
	/// Chain: Controller.Initialize -> InitializeMisc 
	/// </summary>
	/// <remarks>
	/// Any mappings to view model properties should be done here
	/// The bound reactive properties do not leave the context of this method
	/// </remarks>
	public virtual void InitializeMisc (MiscViewModel viewModel) {
	}
}
