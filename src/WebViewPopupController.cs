using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// Close remains an empty base hook.
/// </summary>
public partial class WebViewPopupController : WebViewPopupControllerBase
{
    public override void InitializeWebViewPopup(WebViewPopupViewModel viewModel)
    {
        base.InitializeWebViewPopup(viewModel);
    }
}
