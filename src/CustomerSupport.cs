/*
 * Opens the support page in the external browser with UserId, unless a request retry is running.
 */
using UnityEngine;

public class CustomerSupport : MonoBehaviour
{
	public string UserId;

	public void OpenLink()
	{
		if (BaseRequest.IsInRetry) return;

        var uri = string.Format("https://form-cloud.net/cs/YOUR_APP_ID/help?userid={0}", UserId);
        Application.OpenURL(uri);
    }
}
