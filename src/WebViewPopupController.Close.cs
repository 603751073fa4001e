/*
 * Closes the web-view popup through the base controller, then publishes a ClosePopupCommand naming
 * WebViewPopupViewModel as its content.
 */
using UnityEngine;

public partial class WebViewPopupController : WebViewPopupControllerBase
{
    public override void Close(WebViewPopupViewModel viewModel)
    {
        base.Close(viewModel);
        Publish(new ClosePopupCommand
        {
            ContentType = typeof(WebViewPopupViewModel)
        });
    }
}
