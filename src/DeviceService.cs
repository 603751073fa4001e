/*
 * Each property reads the engine's device, screen or application info again on every access;
 * nothing is cached, so the screen size is the one at the moment of the call.
 */
using UnityEngine;

/// <summary>
/// What the requests tell the server about the device and the app, read from the engine.
/// </summary>
public class DeviceService : Service<DeviceService>
{
    public DeviceService()
    {
    }

    public string DeviceType
    {
        // This is the only value not read from the engine; it is the string form of whatever
        // VersionControl.GetDeviceType returns.
        get { return VersionControl.GetDeviceType().ToString(); }
    }

    public string DeviceUniqueId
    {
        get { return SystemInfo.deviceUniqueIdentifier; }
    }

    public string DeviceName
    {
        get { return SystemInfo.deviceName; }
    }

    public string DeviceModel
    {
        get { return SystemInfo.deviceModel; }
    }

    public string OsVersion
    {
        get { return SystemInfo.operatingSystem; }
    }

    public string ProcessorType
    {
        get { return SystemInfo.processorType; }
    }

    /// <summary>
    /// Megabytes.
    /// </summary>
    public int SystemMemory
    {
        get { return SystemInfo.systemMemorySize; }
    }

    public string GraphicsDeviceType
    {
        // This is the graphics API and version text that the engine reports, not a device type.
        get { return SystemInfo.graphicsDeviceVersion; }
    }

    /// <summary>
    /// For example "1280x720".
    /// </summary>
    public string ScreenResolution
    {
        // Width comes first, so in portrait the first number is the smaller one.
        get { return Screen.width + "x" + Screen.height; }
    }

    public string ProductName
    {
        get { return Application.productName; }
    }

    public string BundleId
    {
        get { return Application.identifier; }
    }

    public string AppVersion
    {
        get { return Application.version; }
    }
}
