using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;

namespace calriVioCoreBackupDecryption.Encryp.GCM
{
    /// <summary>
    /// AES-GCM decryption through BouncyCastle (encrypted notes).
    /// </summary>
    public static class AESGCM
    {
        /// <summary>
        /// Decrypts cipherText with its authentication tag; associatedData and then additionalData,
        /// when given, are authenticated with it. A tag that does not match throws
        /// (InvalidCipherTextException).
        /// </summary>
        public static byte[] Decrypt(byte[] key, byte[] iv, byte[] associatedData, byte[] cipherText, byte[] tag, byte[] additionalData)
        {
            GcmBlockCipher cipher = new GcmBlockCipher(new AesEngine());
            cipher.Init(false, new AeadParameters(new KeyParameter(key), tag.Length * 8, iv));
            foreach (byte[] aad in new[] { associatedData, additionalData })
            {
                if (aad != null)
                {
                    cipher.ProcessAadBytes(aad, 0, aad.Length);
                }
            }
            byte[] input = new byte[cipherText.Length + tag.Length];
            cipherText.CopyTo(input, 0);
            tag.CopyTo(input, cipherText.Length);
            byte[] output = new byte[cipher.GetOutputSize(input.Length)];
            int length = cipher.ProcessBytes(input, 0, input.Length, output, 0);
            cipher.DoFinal(output, length);
            return output;
        }
    }
}
