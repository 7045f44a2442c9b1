namespace calriVio.Core.iTunes.LibraryAnalyze
{
    /// <summary>
    /// PList flags
    /// </summary>
    public enum Cipher
    {
        /// <summary>
        /// Specifies encryption mode.
        /// </summary>
        ENCRYPT_MODE = 1,

        /// <summary>
        /// Specifies decryption mode.
        /// </summary>
        DECRYPT_MODE = 2,

        /// <summary>
        /// Specifies key wrapping mode.
        /// </summary>
        WRAP_MODE = 3,

        /// <summary>
        ///	Specifies key unwrapping mode.
        /// </summary>
        UNWRAP_MODE = 4
    }
}
