// Stand-in of the Google sign-in plug-in (GooglePlusHelper): sign-in is not to be had here, so it does
// nothing and sends no answer.
public static class GooglePlusHelper
{
    public static void LoginGooglePlus(string gameObjectName, string successMethod, string failedMethod)
    {
    }
}
