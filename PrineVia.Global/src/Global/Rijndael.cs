using System.Security.Cryptography;
using System.Text;

namespace PrineVia.Global
{
    /// <summary>
    /// AES (Rijndael, 128-bit block) in CBC mode with PKCS7 padding. The text is Base64 of the
    /// random IV followed by the cipher bytes.
    /// </summary>
    public static class Rijndael
    {
        public static string Encrypt(string plainText, byte[] key)
        {
            using var aes = Aes.Create();
            aes.Key = key;
            var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
            return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
        }

        public static string Decrypt(string cipherText, byte[] key)
        {
            var data = Convert.FromBase64String(cipherText);
            using var aes = Aes.Create();
            aes.Key = key;
            var plain = aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16));
            return Encoding.UTF8.GetString(plain);
        }
    }
}
