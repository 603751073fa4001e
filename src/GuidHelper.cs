using System;

/// <summary>
/// Ids made on the device: a new random 64-bit id from a new Guid, and a 32-bit id widened to the
/// long that the web pages and trackers take.
/// </summary>
public static class GuidHelper
{
    public static long NewGuidLong()
    {
        return BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
    }

    public static long Convert(uint id)
    {
        return id;
    }
}
