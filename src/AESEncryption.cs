using System;
using System.Security.Cryptography;

namespace Utilities.Encryption
{
    public class AESEncryption
    {
        // .hfe files store no salt and no IV: both come from the password and this fixed salt.
        static readonly byte[] salt = System.Text.Encoding.ASCII.GetBytes("DATA LOCKER v2");

        // The key and IV of the last password: a file calls once a chunk with the same password.
        static string lastPassword;
        static byte[] key, iv;

        public static byte[] EncryptBin(byte[] data, string password)
        {
            return Transform(data, password, true);
        }

        public static byte[] DecryptBin(byte[] data, string password)
        {
            return Transform(data, password, false);
        }

        static byte[] Transform(byte[] data, string password, bool encrypt)
        {
            if (data.Length == 0)
                return new byte[0];

            try
            {
                if (password != lastPassword)
                {
                    using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, salt))
                    {
                        key = derive.GetBytes(32);
                        iv = derive.GetBytes(16);
                    }
                    lastPassword = password;
                }

                using (Aes aes = Aes.Create())
                {
                    aes.Key = key;
                    aes.IV = iv;
                    ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
                    return transform.TransformFinalBlock(data, 0, data.Length);
                }
            }
            catch (Exception)
            {
                return new byte[0];
            }
        }
    }
}
