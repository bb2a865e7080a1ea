using System;
using System.Security.Cryptography;
using System.Text;

namespace Survival
{
    /// <summary>
    /// Encryption of the save files: AES-256 (CBC, PKCS7) with a fixed key, a random IV written in
    /// front of the cipher text, the whole Base64-encoded. DecryptData(EncryptData(s)) == s.
    /// </summary>
    public static class LoadSaveHelper
    {
        private const string KeySource = "survival-save-data-key";
        private const int IvLength = 16;

        private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes(KeySource));

        public static string EncryptData(string data)
        {
            if (data == null)
                data = string.Empty;
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(data);
                byte[] cipher = aes.EncryptCbc(plain, aes.IV, PaddingMode.PKCS7);
                byte[] result = new byte[IvLength + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, result, 0, IvLength);
                Buffer.BlockCopy(cipher, 0, result, IvLength, cipher.Length);
                return Convert.ToBase64String(result);
            }
        }

        /// <summary>
        /// Throws FormatException or CryptographicException for text that EncryptData did not write.
        /// </summary>
        public static string DecryptData(string data)
        {
            byte[] all = Convert.FromBase64String(data.Trim());
            if (all.Length < IvLength)
                throw new CryptographicException("Encrypted data is too short");
            byte[] iv = new byte[IvLength];
            Buffer.BlockCopy(all, 0, iv, 0, IvLength);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(all, IvLength, all.Length - IvLength), iv, PaddingMode.PKCS7);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
