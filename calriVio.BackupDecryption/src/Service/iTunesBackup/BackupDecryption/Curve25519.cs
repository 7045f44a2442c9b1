using Org.BouncyCastle.Math.EC.Rfc7748;

namespace calriVio.Service.iTunesBackup.BackupDecryption
{
    /// <summary>
    /// Curve25519 key agreement (X25519) through BouncyCastle, for class keys of keybag version 3
    /// and later.
    /// </summary>
    public static class Curve25519
    {
        /// <summary>
        /// The 32-byte shared secret of the other side's public key and our private key.
        /// </summary>
        public static byte[] Agreement(byte[] publicKey, byte[] privateKey)
        {
            byte[] shared = new byte[X25519.PointSize];
            X25519.ScalarMult(privateKey, 0, publicKey, 0, shared, 0);
            return shared;
        }
    }
}
