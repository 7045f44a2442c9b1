using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;

namespace calriVio.Utilities.EncryptAndDecrypt
{
    /// <summary>
    /// Encrypts short texts kept on this computer (the account token). The key is made from the
    /// computer and user name, so a file copied to another account does not decrypt. cbc picks
    /// AES-CBC with a random IV written before the cipher text; without it AES-ECB is used.
    /// Results are Base64.
    /// </summary>
    public static class AESManage
    {
        private static byte[] Key
        {
            get
            {
                using (SHA256 sha = SHA256.Create())
                {
                    return sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "\\" + Environment.UserName));
                }
            }
        }

        /// <returns>the Base64 cipher text, or "" when the text is empty or encryption fails</returns>
        public static string AESEncrypt(string text, bool cbc)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            try
            {
                using (Aes aes = Create(cbc))
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    if (!cbc)
                    {
                        return Convert.ToBase64String(cipher);
                    }
                    byte[] result = new byte[aes.IV.Length + cipher.Length];
                    Array.Copy(aes.IV, result, aes.IV.Length);
                    Array.Copy(cipher, 0, result, aes.IV.Length, cipher.Length);
                    return Convert.ToBase64String(result);
                }
            }
            catch (Exception e)
            {
                Trace.TraceError("AES encrypt failed: " + e.Message);
                return "";
            }
        }

        /// <returns>the text, or "" when the cipher text is empty, broken or from another key</returns>
        public static string AESDecrypt(string cipherText, bool cbc)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return "";
            }
            try
            {
                byte[] data = Convert.FromBase64String(cipherText.Trim());
                using (Aes aes = Create(cbc))
                {
                    int offset = 0;
                    if (cbc)
                    {
                        byte[] iv = new byte[aes.BlockSize / 8];
                        Array.Copy(data, iv, iv.Length);
                        aes.IV = iv;
                        offset = iv.Length;
                    }
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, offset, data.Length - offset));
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceError("AES decrypt failed: " + e.Message);
                return "";
            }
        }

        private static Aes Create(bool cbc)
        {
            Aes aes = Aes.Create();
            aes.Key = Key;
            aes.Mode = cbc ? CipherMode.CBC : CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
