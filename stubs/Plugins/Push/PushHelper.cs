// Stand-in of the push notification plug-in (PushHelper): there is no push service here, so asking
// for permission, scheduling a local notification and cancelling them all do nothing, and no
// device token is ever sent back.
public static class PushHelper
{
    public static void RegisterPermissionPush(string gameObjectName, string callbackMethod)
    {
    }

    public static void CreateLocalpush(string message, long time)
    {
    }

    public static void CancelAllPush()
    {
    }
}
