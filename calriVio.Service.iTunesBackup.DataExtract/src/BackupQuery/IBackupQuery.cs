using System.Collections.Generic;
using calriVio.Interactive.Models.BackupModel;
using calriVio.Service.BackupQuery.Services.Google.Client;

namespace calriVio.Service.BackupQuery
{
    /// <summary>
    /// Finds the backups that a restore starts from: the iTunes backups on this computer and the
    /// WhatsApp backups of a Google account.
    /// </summary>
    public interface IBackupQuery
    {
        List<BackupInfoModel> GetiTunesBackupList();

        GoogleBackupClient InitGoogleBackupClient();
    }
}
