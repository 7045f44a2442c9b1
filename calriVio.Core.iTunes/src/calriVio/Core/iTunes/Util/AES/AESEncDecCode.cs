/*
 * Encrypts and decrypts byte arrays with Rijndael at its default 128-bit block, i.e. AES, in ECB
 * mode, using the UTF-8 bytes of a string as the key. The key must come to 16, 24 or 32 bytes, or
 * setting Key throws.
 */
using System.Text;

using System.Security.Cryptography;

namespace calriVio.Core.iTunes.Util.AES
{
    public class AESEncDecCode
    {
        public static byte[] Encrypt(string key, byte[] toEncrypt)
        {
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
            // 256-AES key
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB; // http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
            rDel.Padding = PaddingMode.PKCS7; // better lang support
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            // PKCS7 always adds 1 to 16 bytes, e.g. 5 bytes encrypt to 16 and 16 bytes to 32.
            return cTransform.TransformFinalBlock(toEncrypt, 0, toEncrypt.Length);
        }
        public static byte[] Decrypt(string key, byte[] toDecrypt)
        {
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
            // AES-256 key
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB; // http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
            // No padding is removed, so decrypting Encrypt's output keeps the padded length: the
            // 5-byte example comes back as 16 bytes, the last 11 each equal to 11. Input length
            // must be a multiple of 16.
            rDel.Padding = PaddingMode.None;
            ICryptoTransform cTransform = rDel.CreateDecryptor();
            return cTransform.TransformFinalBlock(toDecrypt, 0, toDecrypt.Length);
        }
    }
}
