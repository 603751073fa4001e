/*
 * Version helpers. The built-in and user versions fall back to DefaultVersion when empty. A
 * three-part version is turned into an integer for range checks. The device type is fixed, and the
 * build number and time are read from the build_version text resource.
 */
using UnityEngine;
using System.Linq;

public class VersionControl
{
	public static string DefaultVersion = "1.0.0";

	private static string _currentVersion = null;
	public static string CurrentVersion
	{
		get { 
			if(string.IsNullOrEmpty(_currentVersion))
			{
				_currentVersion = DefaultVersion;
			}
			return _currentVersion; }
	}
	
    private static string _userVersion = null;
    /// <summary>
    /// for api request
    /// </summary>
    public static string UserVersion
    {
        get
        {
            if (string.IsNullOrEmpty(_userVersion))
            {
                _userVersion = DefaultVersion;
            }
            return _userVersion;
        }
        set
        {
            _userVersion = value;
        }
    }
	
	public static int VersionToInt(string version)
	{
        if (string.IsNullOrEmpty(version))
        {
            return 0;
        }
        // Each part is weighted by a power of 1000, so "1.2.3" becomes 1002003; any string without
        // exactly three parts maps to 0.
        var numbers = version.Split('.');
        if (numbers.Count() != 3)
        {
            return 0;
        }
        //assume less then 999
        return (numbers[0].ToInt() * 1000000 + numbers[1].ToInt() * 1000 + numbers[2].ToInt());
	}

    public static bool IsBetweenVersion(string fromVersion, string toVersion)
    {
        if (string.IsNullOrEmpty(fromVersion))
        {
            fromVersion = DefaultVersion;
        }

        var current = VersionToInt(UserVersion);
        var from = VersionToInt(fromVersion);
        var to = VersionToInt(toVersion);
        // The from version is inclusive and the to version exclusive. A to version that maps to 0,
        // such as null or a two-part string, means there is no upper bound. With user 1.2.0, from
        // 1.0.0 and to 1.2.0, the result is false.
        return (current >= from) && (to == 0 || current < to);
    }

    public static DeviceType GetDeviceType()
    {
        return DeviceType.ANDROID;
    }

    public static bool CheckDeviceType(DeviceType deviceType)
	{
		// A device type of 0 matches every device.
		return (deviceType == 0) || deviceType == GetDeviceType();
	}
	
	public static string BuildNumber
	{
		get {
			var asset = Resources.Load("build_version") as TextAsset;
			if (asset != null)
			{
			    // The resource text is split at '#': the first part is the build number and the
			    // second the build time, and each is "0" when absent.
			    var version = asset.text.Split('#');
                if (version.Length > 0)
                {
                    return version[0];
                }
            }
			return "0";
		}
	}

    public static string TimeBuild
    {
        get
        {
            var asset = Resources.Load("build_version") as TextAsset;
            if (asset != null)
            {
                var version = asset.text.Split('#');
                if (version.Length > 1)
                {
                    return version[1];
                }
            }
            return "0";
        }
    }
}
