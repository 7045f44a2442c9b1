using calriVio.DB.BackupRecord;

namespace calriVio.Service.BackupQuery.Services.Google.Model
{
    /// <summary>
    /// A WhatsApp backup of a Google account as the restore screens show it: the details of the
    /// record (GoogleBackupInfo), and whether its key file lies beside the download and whether the
    /// entry came from the account's Drive list.
    /// </summary>
    public class InfoModel : GoogleBackupInfo
    {
        public bool HasKey { get; set; }

        public bool FromCloud { get; set; }
    }
}
