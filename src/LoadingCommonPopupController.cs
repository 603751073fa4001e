using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the LoadingCommonPopup ViewModel
/// </summary>
public class LoadingCommonPopupController : LoadingCommonPopupControllerBase
{
	/// <summary>
	/// Adds no behaviour beyond the generated base controller.
	/// </summary>
	public LoadingCommonPopupController()
	{
	}


	public override void InitializeLoadingCommonPopup(LoadingCommonPopupViewModel viewModel)
	{
		base.InitializeLoadingCommonPopup(viewModel);
	}
}
