/*
 * Returns a stable device id. The stored file value is read first. When it is empty, the system's
 * unique device identifier is fetched, cached in a static field and written back, so later runs
 * reuse the stored value.
 */
using UnityEngine;

public class VendorIdHelper
{
    private static string _deviceUniqueIdentifier = string.Empty;

    public static string GetVendorIdFromKeychain()
    {
        string vendorId = Keychain.ReadFromKeychain();

        if (string.IsNullOrEmpty(vendorId))
        {
            vendorId = GetVendorId();
            Keychain.SetToKeychain(vendorId);
        }

        return vendorId;
    }

    private static string GetVendorId()
    {
        return DeviceUniqueIdentifier();
    }

    private static string DeviceUniqueIdentifier()
    {
        if (string.IsNullOrEmpty(_deviceUniqueIdentifier))
        {
            _deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
        }
        return _deviceUniqueIdentifier;
    }
}
