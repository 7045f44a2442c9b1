namespace calriVio.Service.iTunesBackup.BackupDecryption.PBKDF2Library
{
    /// <summary>
    /// The keyed function that PBKDF2 iterates (an HMAC keyed with the password).
    /// </summary>
    public interface IPseudoRandomFunction
    {
        /// <summary>Output length in bytes.</summary>
        int HashSize { get; }

        byte[] Transform(byte[] input);
    }
}
