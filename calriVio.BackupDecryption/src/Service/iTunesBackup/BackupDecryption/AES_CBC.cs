using System.Security.Cryptography;
using calriVio.Utilities.EncryptAndDecrypt;

namespace calriVio.Service.iTunesBackup.BackupDecryption
{
    /// <summary>
    /// AES-CBC of backup files and keys: decrypts a file in pieces as AES_Tool does, encrypts one,
    /// and decrypts a whole buffer at once.
    /// </summary>
    public class AES_CBC : AES_Tool
    {
        private readonly byte[] _key;
        private readonly byte[] _iv;

        public AES_CBC(byte[] key, byte[] iv) : base(key, iv)
        {
            _key = key;
            _iv = iv ?? ZERO_IV;
        }

        /// <summary>
        /// Encrypts the first count bytes of data as the whole of a file: the last block is filled
        /// with PKCS7 padding, which the decryption trims again.
        /// </summary>
        public byte[] EncryptCBC(byte[] data, int count)
        {
            using (Aes aes = CreateAes())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(_key, _iv))
            {
                return encryptor.TransformFinalBlock(data, 0, count);
            }
        }

        /// <summary>
        /// Decrypts data at once; with padding the PKCS7 padding is checked and removed (a wrong key
        /// then mostly throws a CryptographicException), without it every block is returned.
        /// </summary>
        public static byte[] AESDecryptCBC(byte[] data, byte[] key, byte[] iv, bool padding)
        {
            using (Aes aes = CreateAes())
            {
                aes.Padding = padding ? PaddingMode.PKCS7 : PaddingMode.None;
                using (ICryptoTransform decryptor = aes.CreateDecryptor(key, iv ?? ZERO_IV))
                {
                    return decryptor.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
