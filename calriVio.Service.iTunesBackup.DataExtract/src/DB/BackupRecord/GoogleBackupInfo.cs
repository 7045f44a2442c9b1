using SqlSugar;

namespace calriVio.DB.BackupRecord
{
    /// <summary>
    /// A WhatsApp backup downloaded from Google Drive (table GoogleBackupInfo of the record
    /// database): the Drive entry's details as Drive gives them, where the download lies and what
    /// was read from it.
    /// </summary>
    public class GoogleBackupInfo
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        public string GoogleAccount { get; set; }

        /// <summary>Phone number of the WhatsApp account.</summary>
        public string name { get; set; }

        public string BackupPath { get; set; }

        public string version { get; set; }

        /// <summary>Backup time (UTC).</summary>
        public string time { get; set; }

        public string size { get; set; }

        public string Messages { get; set; }

        public string Media_files { get; set; }

        public string Photos { get; set; }

        public string Videos { get; set; }

        public string Password_protected { get; set; }

        /// <summary>Key of the encrypted backup.</summary>
        public byte[] key { get; set; }

        public int ChatCount { get; set; }

        public int CallCount { get; set; }

        public bool Decrypted { get; set; }
    }
}
