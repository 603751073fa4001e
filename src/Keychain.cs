/*
 * Stores one string in a plain file under the persistent data path and reads it back. Callers use
 * it as a keychain.
 */
using System.IO;
using UnityEngine;

public class Keychain
{
    private const string FAKE_KEYCHAIN = "fake_keychain";

    /// <summary>
    /// Returns an empty string when the file does not exist yet.
    /// </summary>
    private static string _readFromKeychain()
    {
        string keychainPath = Path.Combine(PathHelper.PersistentDataPath, FAKE_KEYCHAIN);

        if (File.Exists(keychainPath))
        {
            return File.ReadAllText(keychainPath);
        }

        return string.Empty;
    }

    /// <summary>
    /// Creates the data directory if needed, then overwrites the whole file, so only the last
    /// stored value remains.
    /// </summary>
    private static void _setToKeychain(string input)
    {
        string keychainPath = Path.Combine(PathHelper.PersistentDataPath, FAKE_KEYCHAIN);

        if (!Directory.Exists(PathHelper.PersistentDataPath))
        {
            Directory.CreateDirectory(PathHelper.PersistentDataPath);
        }

        File.WriteAllText(keychainPath, input);
    }

    public static string ReadFromKeychain()
    {
        return _readFromKeychain();
    }

    public static void SetToKeychain(string input)
    {
        _setToKeychain(input);
    }
}
