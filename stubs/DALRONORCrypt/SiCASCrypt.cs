// Stand-in for the maker's DALRONORCrypt library: a password-based cipher (AES, key derived with
// PBKDF2 from the password and a random salt) whose Base64 output DecryptString turns back.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DALRONORCrypt
{
    public static class SiCASCrypt
    {
        private const int SaltSize = 16;
        private const int Iterations = 10000;

        public static string EncryptString(string text, string password)
        {
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(salt);

            using (Aes aes = CreateAes(password, salt))
            using (MemoryStream output = new MemoryStream())
            {
                output.Write(salt, 0, salt.Length);
                output.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    crypto.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string DecryptString(string text, string password)
        {
            byte[] data = Convert.FromBase64String(text);
            byte[] salt = new byte[SaltSize];
            Array.Copy(data, salt, SaltSize);

            using (Aes aes = CreateAes(password, salt))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, SaltSize, iv, 0, iv.Length);
                aes.IV = iv;
                int offset = SaltSize + iv.Length;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, offset, data.Length - offset);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes(string password, byte[] salt)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes(password, salt, Iterations))
                aes.Key = keyBytes.GetBytes(32);
            return aes;
        }
    }
}
