using System;
using UnityEngine;

/// <summary>
/// The Google sign-in button of the title screen: a tap asks the native side to sign in and hands
/// the token to OnLoginSuccess.
/// </summary>
public class LoginGoogle : MonoBehaviour
{
    public Action<string> OnLoginSuccess { get; set; }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void OnClick()
    {
        Singleton<NativeHandler>.Instance.LoginGoogle(token =>
        {
            if (OnLoginSuccess != null)
            {
                OnLoginSuccess(token);
            }
        }, null);
    }
}
