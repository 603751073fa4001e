/*
 * Fills the confirm view model from an open command and shows it. A yes or no answer publishes a
 * close command and then runs the matching callback. Both callbacks are cleared before either one
 * runs, so the callbacks set by one open command fire at most once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;



public partial class ConfirmPopupSystemController : ConfirmPopupSystemControllerBase
{
    public override void InitializeConfirmPopupSystem(ConfirmPopupSystemViewModel viewModel)
    {
        base.InitializeConfirmPopupSystem(viewModel);
    }
    public override void ShowConfirm(ConfirmPopupSystemViewModel viewModel, OpenConfirmPopupCommand arg)
    {
        base.ShowConfirm(viewModel, arg);
        viewModel.Title = arg.Title;
        viewModel.Content = arg.Content;
        viewModel.TextYes = arg.TextYes;
        viewModel.TextNo = arg.TextNo;
        viewModel.CallbackYes = arg.CallbackYes;
        viewModel.CallbackNo = arg.CallbackNo;
        viewModel.TextAlign = arg.TextAlign;
        // Every field, null callbacks included, is overwritten before showing, so values from an
        // earlier confirm do not carry over.
        viewModel.ExecuteShowPopupSystem();
    }
    public override void ConfirmYes(ConfirmPopupSystemViewModel viewModel)
    {
        base.ConfirmYes(viewModel);
        // The close command goes out even when no callback is set; a null CallbackYes only skips
        // the call.
        uFrameKernel.Instance.Publish(new CloseConfirmPopupCommand());
        if (viewModel.CallbackYes == null)
            return;
        // The callback is copied before CleanUpCallback nulls both callbacks. Clearing before the
        // call lets the callback open a new confirm whose callbacks are not then wiped.
        var tempCallbackYes = viewModel.CallbackYes;
        CleanUpCallback(viewModel);
        tempCallbackYes();
    }
    public override void ConfirmNo(ConfirmPopupSystemViewModel viewModel)
    {
        base.ConfirmNo(viewModel);
        uFrameKernel.Instance.Publish(new CloseConfirmPopupCommand());
        if (viewModel.CallbackNo == null)
            return;
        // Same order as ConfirmYes: copy, clear both, then invoke.
        var tempCallbackNo = viewModel.CallbackNo;
        CleanUpCallback(viewModel);
        tempCallbackNo();
    }
    
    private static void CleanUpCallback(ConfirmPopupSystemViewModel viewModel)
    {
        viewModel.CallbackNo = null;
        viewModel.CallbackYes = null;
    }

    public override void ShowPopupSystem(PopupSystemViewModel viewModel)
    {
        base.ShowPopupSystem(viewModel);
        // Showing a confirm also closes the web view, but only when the LayerManagerView instance
        // exists.
        if(LayerManagerView.Instance != null)
            LayerManagerView.Instance.CloseWebView();
    }
}
