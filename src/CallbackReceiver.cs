/*
 * Auto-created receiver object named after this type, holding handlers that take one string
 * message. Each handler logs the message to SimpleLog and the Unity console. The scene-open
 * handler also passes a non-empty message to MonsterSingleton.OpenScreen.
 */
using UnityEngine;

public class CallbackReceiver : AutoCreateInstance<CallbackReceiver>
{
	#region WEBGL_FUNCS

	/// <summary>
	/// Static, so it can log without creating the receiver instance.
	/// </summary>
	public static void Log(string message)
	{
		SimpleLog.Log(message);
		Debug.Log(message);
	}
	
	public void OnJavascriptListener(string message) 
	{
		Log("OnJavascriptListener: " + message);
	}	
	
	public void onCallbackOpenScene(string message)
	{
		Log("onCallbackOpenScene: " + message);

		Debug.LogError("message " + message);
		// An empty or null message is logged but opens no screen.
		if (string.IsNullOrEmpty(message))
			{return;}

        MonsterSingleton.OpenScreen(message);
    }

    public void OnCallbackFromJavascript(string message)
    {
        Log("OnCallbackFromJavascript: " + message);
    }

    public void onCopyMessageCallback(string message)
    {
        Log("onCopyMessageCallback: " + message);
    }

    public void onBackButton(string message)
    {
        Log("onBackButton: " + message);
    }

    public void onReceiveGiftCallback(string message)
    {
        Log("onReceiveGiftCallback: " + message);
    }

    public void onCallbackInviteSuccess(string message)
    {
        Log("onCallbackInviteSuccess: " + message);
    }

	public void onCallbackSerialSuccess(string message)
	{
		Log("onCallbackSerialSuccess: " + message);
	}

    #endregion
}
