using UnityEngine;

/// <summary>
/// Keys of the local data. KEY encrypts the local store and the user meta file; it comes from the
/// device on Android, elsewhere there is none and both are kept in plain text. Request bodies go out
/// as plain JSON (ApiHelper ciphers nothing), so IsCipher is off.
/// </summary>
public static class SecurityService
{
    public static string KEY
    {
        get
        {
            return Application.platform == RuntimePlatform.Android ? AndroidInterface.Instance.GetSqlCipherKey() : null;
        }
    }

    public static bool IsCipher
    {
        get { return false; }
    }
}
