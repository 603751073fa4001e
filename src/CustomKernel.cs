using System;

/// <summary>
/// The object the native side calls back by name: the push plug-in hands the device token to
/// CallbackDeviceTokenSuccess, which passes it to the callback registered for it.
/// </summary>
public class CustomKernel : Singleton<CustomKernel>
{
    private Action<string> _callbackToken;

    public void RegisterCallBackToken(Action<string> callback)
    {
        _callbackToken = callback;
    }

    public void CallbackDeviceTokenSuccess(string token)
    {
        ActionUtil.Execute(_callbackToken, token);
    }
}
