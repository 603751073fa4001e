/*
 * Hashes a byte array with MD5 and returns the 16-byte digest as a 32-character lowercase hex
 * string.
 */
using System.Text;
using System.Security.Cryptography;

public class ChecksumHelper
{
    public ChecksumHelper()
    {
    }

    public static string Checksum(byte[] bytes)
    {
        var md5 = new MD5CryptoServiceProvider();
        return ByteArrayToString(md5.ComputeHash(bytes));
    }


    private static string ByteArrayToString(byte[] ba)
    {
        var hex = new StringBuilder(ba.Length * 2);
        foreach (byte b in ba)
        {
            // Format x2 pads each byte to two digits, so 0x0A becomes "0a".
            hex.AppendFormat("{0:x2}", b);
        }
        return hex.ToString();
    }
}
