using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// This part keeps the initialisation; Close is in WebViewPopupController.Close.cs.
/// </summary>
public partial class WebViewPopupController : WebViewPopupControllerBase
{
    public override void InitializeWebViewPopup(WebViewPopupViewModel viewModel)
    {
        base.InitializeWebViewPopup(viewModel);
    }
}
