using System;

namespace calriVio.Service.iTunesBackup.BackupDecryption.PBKDF2Library
{
    /// <summary>
    /// PBKDF2 (RFC 2898) over any pseudo-random function. A keybag asks for millions of rounds, so
    /// isCancel, set from another thread, stops the derivation between rounds.
    /// </summary>
    public class PBKDF2DeriveBytes
    {
        private readonly IPseudoRandomFunction prf;
        private readonly byte[] salt;
        private readonly long iterationCount;

        public volatile bool isCancel;

        public PBKDF2DeriveBytes(IPseudoRandomFunction prf, byte[] salt, long iterationCount)
        {
            this.prf = prf;
            this.salt = salt;
            this.iterationCount = iterationCount;
        }

        /// <summary>
        /// The first cb bytes of the derived key; null when cancelled.
        /// </summary>
        public byte[] GetBytes(int cb)
        {
            byte[] result = new byte[cb];
            int hashSize = prf.HashSize;
            for (uint block = 1, offset = 0; offset < cb; block++, offset += (uint)hashSize)
            {
                // U1 = PRF(salt || INT(block)), Un = PRF(Un-1); the block is U1 ^ U2 ^ ... ^ Uc.
                byte[] u = new byte[salt.Length + 4];
                Array.Copy(salt, u, salt.Length);
                u[salt.Length] = (byte)(block >> 24);
                u[salt.Length + 1] = (byte)(block >> 16);
                u[salt.Length + 2] = (byte)(block >> 8);
                u[salt.Length + 3] = (byte)block;
                u = prf.Transform(u);
                byte[] t = (byte[])u.Clone();
                for (long i = 1; i < iterationCount; i++)
                {
                    if (isCancel)
                    {
                        return null;
                    }
                    u = prf.Transform(u);
                    for (int j = 0; j < t.Length; j++)
                    {
                        t[j] ^= u[j];
                    }
                }
                Array.Copy(t, 0, result, offset, Math.Min(hashSize, cb - (int)offset));
            }
            return result;
        }
    }
}
