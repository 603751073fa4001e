using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs one download on its own object: the text goes to the callback and the object is destroyed
/// when the request ends; a failed request is logged.
/// </summary>
public class CoroutineRunner : MonoBehaviour
{
    public void Download(string url, Action<string> onSuccess)
    {
        StartCoroutine(DownloadText(url, onSuccess));
    }

    IEnumerator DownloadText(string url, Action<string> onSuccess)
    {
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (onSuccess != null)
            {
                onSuccess(www.text);
            }
        }
        else
        {
            Debug.Log("Download failed: " + url + " " + www.error);
        }
        Destroy(gameObject);
    }
}
