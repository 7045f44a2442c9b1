using System;
using System.Security.Cryptography;

namespace calriVio.Utilities.EncryptAndDecrypt
{
    /// <summary>
    /// AES-CBC decryption of a stream read in pieces: one instance decrypts one file, and each
    /// DecryptCBC call continues the chain where the last one stopped. No padding is removed.
    /// </summary>
    public class AES_Tool
    {
        public static readonly byte[] ZERO_IV = new byte[16];

        private readonly ICryptoTransform _decryptor;

        public AES_Tool(byte[] key, byte[] iv)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.None;
                _decryptor = aes.CreateDecryptor(key, iv ?? ZERO_IV);
            }
        }

        /// <summary>
        /// Decrypts the first count bytes of data; a tail shorter than a block (16 bytes) is left
        /// out.
        /// </summary>
        public byte[] DecryptCBC(byte[] data, int count)
        {
            int length = Math.Min(count, data?.Length ?? 0);
            length -= length % 16;
            byte[] result = new byte[Math.Max(length, 0)];
            if (length > 0)
            {
                _decryptor.TransformBlock(data, 0, length, result, 0);
            }
            return result;
        }
    }
}
