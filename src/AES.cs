using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES of text with a text key, as the local database and the user-meta file store it: the key is
/// the SHA-256 of the key text, and the result is Base64 of a fresh IV followed by the ciphertext.
/// </summary>
public static class AES
{
    public static string doEncryptAES(string plainText, string key)
    {
        using (Aes aes = Create(key))
        {
            aes.GenerateIV();
            byte[] plain = Encoding.UTF8.GetBytes(plainText);
            byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
            byte[] result = new byte[aes.IV.Length + cipher.Length];
            Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
            Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
            return Convert.ToBase64String(result);
        }
    }

    public static string doDecryptAES(string cipherText, string key)
    {
        using (Aes aes = Create(key))
        {
            byte[] data = Convert.FromBase64String(cipherText);
            byte[] iv = new byte[aes.BlockSize / 8];
            Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
            aes.IV = iv;
            byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
            return Encoding.UTF8.GetString(plain);
        }
    }

    private static Aes Create(string key)
    {
        Aes aes = Aes.Create();
        using (SHA256 sha = SHA256.Create())
        {
            aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
        }
        return aes;
    }
}
