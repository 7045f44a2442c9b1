namespace calriVio.DB.BackupRecord.BackupRecordEntity
{
    /// <summary>
    /// The App Store account of a device backup.
    /// </summary>
    public class BackupAccount
    {
        /// <summary>Apple ID (ZACCOUNT.ZUSERNAME).</summary>
        public string NULL { get; set; }

        /// <summary>The storefrontID property: a keyed archive holding e.g. "143441-1,29".</summary>
        public byte[] data { get; set; }
    }
}
