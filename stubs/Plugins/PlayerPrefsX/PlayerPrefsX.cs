// Replacement of the PlayerPrefsX plug-in: PlayerPrefs for the types the engine's PlayerPrefs lacks,
// kept in the engine's PlayerPrefs (a bool as the int 1 or 0).
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }

    public static bool GetBool(string name)
    {
        return PlayerPrefs.GetInt(name, 0) == 1;
    }

    public static void SetString(string name, string value)
    {
        PlayerPrefs.SetString(name, value);
    }

    public static string GetString(string name, string defaultValue = "")
    {
        return PlayerPrefs.GetString(name, defaultValue);
    }
}
