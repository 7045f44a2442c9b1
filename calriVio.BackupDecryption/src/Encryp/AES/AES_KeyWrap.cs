using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace calriVioCoreBackupDecryption.Encryp.AES
{
    /// <summary>
    /// AES key unwrap (RFC 3394) through BouncyCastle. The keybag's class keys and the per-file
    /// keys are wrapped this way: 8 bytes of integrity check plus the key.
    /// </summary>
    public static class AES_KeyWrap
    {
        /// <summary>
        /// Null when the check block does not match, which is how a wrong key (a wrong password)
        /// shows, or when the data is no wrapped key.
        /// </summary>
        public static byte[] UnwrapKey(byte[] kek, byte[] wrapped)
        {
            if (kek == null || wrapped == null)
            {
                return null;
            }
            try
            {
                Rfc3394WrapEngine engine = new Rfc3394WrapEngine(new AesEngine());
                engine.Init(false, new KeyParameter(kek));
                return engine.Unwrap(wrapped, 0, wrapped.Length);
            }
            catch (InvalidCipherTextException)
            {
                return null;
            }
            catch (DataLengthException)
            {
                return null;
            }
        }
    }
}
