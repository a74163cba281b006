using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Ixrolia.Helper
{
    /// <summary>
    /// The QR pass's hash and encryption, both keyed by a salt.
    /// </summary>
    public static class HashUtils
    {
        /// <summary>
        /// MD5 of the data followed by the salt, as lower-case hex.
        /// </summary>
        public static string GetMD5HashWithSalt(string data, string salt)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(data + salt)).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// AES (CBC, PKCS7) with the salt's SHA-256 as the key and its MD5 as the IV, as Base64.
        /// </summary>
        public static string Encrypt(string data, string salt)
        {
            var saltBytes = Encoding.UTF8.GetBytes(salt);
            using (var sha256 = SHA256.Create())
            using (var md5 = MD5.Create())
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(sha256.ComputeHash(saltBytes), md5.ComputeHash(saltBytes)))
            {
                var plain = Encoding.UTF8.GetBytes(data);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }
}
