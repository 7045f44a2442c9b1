/*
 * Encrypts and decrypts strings with DES in CBC mode and passes the ciphertext around as Base64.
 * Both methods build the key and the IV from the first 8 characters of the shared static key, so a
 * string can be decrypted only while Key starts with the same 8 characters it had when the string
 * was encrypted. When an operation fails, the method returns an empty string instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace calriVio.Core.iPhoneData.Util
{
    public static class DESEncode
    {
        private static string key = "DES_KEY_PLACEHOLDER";
        /// <summary>
        /// Setting Key changes it for every later call in the process. A value shorter than 8
        /// characters makes both methods throw in Substring, because that call sits outside their
        /// try blocks.
        /// </summary>
        public static string Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Encrypted data
        /// </summary>
        public static string DesEncrypt(string encryptString)
        {
            string returnContent = "";

            // The 8 characters make an 8-byte DES key only when each one is a single byte in
            // UTF-8. Any other byte count makes CreateEncryptor fail inside the try, so the method
            // returns "".
            byte[] KEY = System.Text.Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] IV = KEY;
            byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(encryptString);

            DESCryptoServiceProvider dESCryptor = new DESCryptoServiceProvider();
            dESCryptor.Mode = CipherMode.CBC;

            try
            {
                using (MemoryStream mStream = new MemoryStream())
                {
                    CryptoStream cryptoStream = new CryptoStream(mStream, dESCryptor.CreateEncryptor(KEY, IV), CryptoStreamMode.Write);
                    cryptoStream.Write(inputByteArray, 0, inputByteArray.Length);
                    // FlushFinalBlock pads and writes the last block; without it the trailing
                    // input bytes would never reach mStream.
                    cryptoStream.FlushFinalBlock();
                    returnContent = Convert.ToBase64String(mStream.ToArray());
                }
            }
            catch
            {
            }

            return returnContent;
        }

        public static string DesDecrypt(string decryptString)
        {
            string returnContent = "";

            byte[] KEY = System.Text.Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] IV = KEY;
            byte[] byDesDecrypt = null;

            try
            {
                byDesDecrypt = Convert.FromBase64String(decryptString);
            }
            catch
            {
                // Input that is not valid Base64 returns "" here. Null input also ends up here,
                // because FromBase64String throws on null and the catch takes every exception.
                return returnContent;
            }

            // Mode is left at the provider default, which is CBC, the same mode DesEncrypt sets
            // explicitly.
            DESCryptoServiceProvider dESCryptor = new DESCryptoServiceProvider();

            try
            {
                using (MemoryStream mStream = new MemoryStream())
                {
                    CryptoStream cryptoStream = new CryptoStream(mStream, dESCryptor.CreateDecryptor(KEY, IV), CryptoStreamMode.Write);
                    cryptoStream.Write(byDesDecrypt, 0, byDesDecrypt.Length);
                    // A wrong key or cut-off ciphertext usually fails the padding check here. That
                    // exception is swallowed, so the caller gets "".
                    cryptoStream.FlushFinalBlock();
                    returnContent = System.Text.Encoding.UTF8.GetString(mStream.ToArray());
                }
            }
            catch
            {
            }
            return returnContent;
        }
    }
}
