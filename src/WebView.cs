using System;
using JsonFx.Json;
using UnityEngine;
using uFrame.Kernel;


/// <summary>
/// Drives the Android native web view through AndroidInterface, in either full-screen or dialog
/// mode. The isFullScreen flag chooses which native calls LoadURL, LoadBlankPage, CloseWebView and
/// GetVisibilityStatus make, so it should be set before loading and kept until the view closes.
/// Dialog margins are stored as fractions of the screen size. WebViewIOS and WebViewNull implement
/// the same interface with no-op bodies, and their visibility is always false.
/// </summary>
public class WebViewAndroid : IWebView
{
    /// <summary>
    /// Starts in dialog mode.
    /// </summary>
    bool isFullScreen = false;
    float left;
    float top;
    float width;
    float height;

    public void Init(string name)
    {
        AndroidInterface.Instance.SetGameObjectWebview(name);
    }

    public void Term()
    {

    }

    public bool GetVisibilityStatus()
    {
        if(isFullScreen)
            return AndroidInterface.Instance.IsOpenFullWebview();
        else
            return AndroidInterface.Instance.IsOpenDialogWebview();
    }

    public void SetFullscreen(bool fullScreen = true)
    {
        isFullScreen = fullScreen;
    }

    public void SetMargins(int left, int top, int width, int height)
    {
        // Pixel values become fractions of the screen. For example, left 108 on a 1080-pixel-wide
        // screen gives 0.1. The values are read at call time, so they go stale if the screen size
        // changes later.
        this.left = (float)left / Screen.width;
        this.top = (float)top / Screen.height;
        this.width = (float)width / Screen.width;
        this.height = (float)height / Screen.height;
    }

    public void SetVisibility(bool state)
    {
    }

    public void LoadURL(string url)
    {
        if(isFullScreen)
            AndroidInterface.Instance.OpenFullWebview(url);
        else
            AndroidInterface.Instance.OpenDialogWebview(url, height, width, top, left);
    }

    public void EvaluateJS(string js)
    {

    }

    public void LoadBlankPage()
    {
        if(isFullScreen)
            AndroidInterface.Instance.OpenFullWebview("about:blank");
        else
            AndroidInterface.Instance.OpenDialogWebview("about:blank", height, width, top, left);
    }

    public void SetCallbackError(string gameObject, string methodName)
    {
        // Registers the error callback only for the dialog web view.
        AndroidInterface.Instance.SetCallbackErrorDialogWebview(gameObject, methodName);
    }
	public void LoadStaticContent(string content)
	{
	}

	public void ShowDialog(string title, string message)
	{
	}

    /// <summary>
    /// The parameters shadow the stored margins, so the passed values are used directly, with no
    /// pixel conversion. This method always opens a dialog, whatever isFullScreen is, but
    /// CloseWebView still follows the flag.
    /// </summary>
    public void ShowWebView(string url, float left, float top, float width, float height)
    {
        AndroidInterface.Instance.OpenDialogWebview(url, height, width, top, left);
    }

    public void CloseWebView()
    {
        if(isFullScreen)
            AndroidInterface.Instance.CloseFullWebview();
        else
            AndroidInterface.Instance.CloseDialogWebview();
    }
}
public class WebViewCallback : IWebViewCallback
{
    public void onLoadStart(string url)
    {
        // Each callback only writes the URL to the Unity log.
        Debug.Log("call onLoadStart : " + url);
    }

    public void onLoadFinish(string url)
    {
        Debug.Log("call onLoadFinish : " + url);
    }

    public void onLoadFail(string url)
    {
        Debug.Log("call onLoadFail : " + url);
    }
}
public class WebViewController : MonoBehaviour
{
    public string Url;
    public bool isBtnClose;

    public void Show()
    {
    }

    public void Hide()
    {
    }

    public enum Type
    {
        FULL,
        CENTER,
        CUSTOME
    }
}
public class WebViewIOS : IWebView
{
    public void Init(string name)
    {
    }

    public void Term()
    {
    }

    public void SetMargins(int left, int top, int width, int height)
    {
    }

    public void SetVisibility(bool state)
    {
    }

    public bool GetVisibilityStatus()
    {
        return false;
    }

    public void SetFullscreen(bool fullScreen = true)
    {
    }

    public void LoadURL(string url)
    {
    }

	public void LoadStaticContent(string content)
	{
	}

    public void LoadBlankPage()
    {
    }

    public void EvaluateJS(string js)
    {
    }

	public void ShowDialog(string title, string message)
	{
	}

    public void CloseWebView()
    {
    }

    public void SetCallbackError(string gameObject, string method)
    {
    }
}
/// <summary>
/// Every method does nothing, and GetVisibilityStatus always reports false.
/// </summary>
public class WebViewNull : IWebView
{
    public void Init(string str)
    {
    }

    public void Term()
    {
    }

    public void SetMargins(int left, int top, int width, int height)
    {
    }

    public void SetFullscreen(bool fullScreen = true)
    {
    }

    public void SetVisibility(bool state)
    {
    }

    public bool GetVisibilityStatus()
    {
        return false;
    }

    public void LoadURL(string url)
    {
    }

	public void LoadStaticContent(string content)
	{
	}

    public void LoadBlankPage()
    {
    }

    public void EvaluateJS(string js)
    {
    }

	public void ShowDialog(string title, string message)
	{
	}

    public void ShowWebView(string url, float left, float top, float width, float height)
    {
    }

    public void CloseWebView()
    {
    }
	public void SetCallbackError (string gameObject, string methodName)
	{
	}
}
