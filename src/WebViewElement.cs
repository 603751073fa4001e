/*
 * Places a native web view over the screen area of WebViewRect. Show turns a page id or URL into
 * the final URL with userid and idfa appended. On first use outside the editor it creates the one
 * platform web view, then sizes, loads and reveals it. Close hides both the web view and this
 * object.
 */
using UnityEngine;
using System;

public class WebViewElement : MonoBehaviour {
	
	public RectTransform WebViewRect;
	
	/// <summary>
	/// Because it is static, every instance shares the one native web view created first.
	/// </summary>
	private static IWebView _webView = null;
	public static WebViewElement Instance
	{
		get { return _instance; }
	}
	
	public void Awake()
	{
		_instance = this;
        // Instance points at the most recently awakened element and is cleared through
        // QueueOnDestroy.
        this.QueueOnDestroy(() => {
		    _instance = null;
        });
	}
	
	private static WebViewElement _instance = null;
	public void Show(long pageId)
	{
		var url = ApiSetting.GetApiViewPage(pageId);

		Show(url);
	}

	public void Show(string url)
	{
		var saveRect = GetScreenRect(WebViewRect);
		Show(url, saveRect);
	}
	
	private void Show(string url, Rect rect)
	{
		url = FormatURL(url);

		gameObject.SetActive(true);
		
		// In the Windows and macOS editors no web view is created, so Show only activates this
		// object there.
		if (_webView == null &&
			Application.platform != RuntimePlatform.WindowsEditor &&
			Application.platform != RuntimePlatform.OSXEditor)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				_webView = new WebViewAndroid();
			}
			else
			{
				// Any non-Android player platform gets the iOS implementation.
				_webView = new WebViewIOS();
			}
			
			_webView.Init(gameObject.name);
			
			// setting callback
			_webView.SetCallbackError(gameObject.name, "LoadWebviewError");
		}
		
		if (_webView != null)
		{
			_webView.SetMargins((int)rect.xMin, (int)rect.yMin, (int)rect.width , (int)rect.height);
			_webView.LoadURL(url);
			_webView.SetVisibility(true);
		}
	}

    public void LoadWebviewError(string message)
    {
        Debug.LogError(message);
    }
	
	private Rect GetScreenRect(RectTransform content)
	{
        // The intro scene's canvas is used while it exists, otherwise the common scene's canvas.
        var canvas = IntroScene.ReferenceInstance != null ? IntroScene.ReferenceInstance.GetComponent<RectTransform>() : CommonScene.Instance.GetComponent<RectTransform>();
        return Utilities.GetScreenRect(canvas, content);
    }
	
	public void Close()
	{
		if (_webView != null)
		{
			_webView.CloseWebView();
		}
		
		gameObject.SetActive(false);
	}
	
	public static WebViewElement Create(GameObject parent)
	{
		return UIUtil.Clone("Prefabs/" + typeof(WebViewElement).Name, parent).GetComponent<WebViewElement>();
	}

	public static string FormatURL(string theurl)
	{
        var userInfo = Service<UserInfoService>.Instance.UserInfo;
        long customerId = 0;
        if (userInfo != null)
        {
            customerId = userInfo.CustomerId;
        }
		var idfa = Singleton<NativeHandler>.Instance.GetIdfa();

		var returnUrl = theurl;
        // One trailing slash is removed, then the ids are appended with "&" if a query is present
        // or "?" otherwise. For example, "page/" with customer id 42 gives "page?userid=42&idfa="
        // followed by the idfa value. With no user info, the id is 0.
        if (returnUrl.EndsWith("/", StringComparison.Ordinal))
        {
            returnUrl = returnUrl.Substring(0, returnUrl.Length - 1);
        }
        if (returnUrl.Contains("?"))
        {
            returnUrl = returnUrl + "&userid=" + customerId + "&idfa=" + idfa;
        }
        else
        {
            returnUrl = returnUrl + "?userid=" + customerId + "&idfa=" + idfa;
        }

		return returnUrl;
	}
}
