/*
 * Runs the callbacks stored on a confirm popup's view model. Accept and cancel each invoke their
 * own callback with its paired parameter and then clear both, so one setup fires at most once per
 * button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the PopupConfirmCommon ViewModel
/// </summary>
public class PopupConfirmCommonController : PopupConfirmCommonControllerBase
{
	public PopupConfirmCommonController()
	{
	}
	public override void InitializePopupConfirmCommon(PopupConfirmCommonViewModel viewModel)
	{
		base.InitializePopupConfirmCommon(viewModel);
	}
	public override void OnAcceptPopupConfirm(PopupConfirmCommonViewModel viewModel)
	{
		base.OnAcceptPopupConfirm(viewModel);
		// With no callback set, the button does nothing beyond the base method. For example, a
		// second accept after the first finds null and is ignored.
		if(viewModel.AcceptCallback!=null)
		{
			viewModel.AcceptCallback(viewModel.AcceptParam);
			viewModel.AcceptCallback = null;
			viewModel.AcceptParam = null;
		}
		
	}
	public override void OnCancelPopupConfirm(PopupConfirmCommonViewModel viewModel)
	{
		base.OnCancelPopupConfirm(viewModel);
		if(viewModel.CancelCallback!=null)
		{
			viewModel.CancelCallback(viewModel.CancelParam);
			viewModel.CancelCallback = null;
			viewModel.CancelParam = null;
		}
	}
	public override void OnInitPopupConfirmModel(PopupConfirmCommonViewModel viewModel)
	{
		base.OnInitPopupConfirmModel(viewModel);
	}
}
