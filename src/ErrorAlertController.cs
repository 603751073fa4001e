using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the ErrorAlert ViewModel
/// </summary>
public class ErrorAlertController : ErrorAlertControllerBase
{
	/// <summary>
	/// Adds no behaviour beyond the generated base controller.
	/// </summary>
	public ErrorAlertController()
	{
	}


	/// <summary>
	/// Only forwards to the base initializer.
	/// </summary>
	public override void InitializeErrorAlert(ErrorAlertViewModel viewModel)
	{
		base.InitializeErrorAlert(viewModel);
	}
}
