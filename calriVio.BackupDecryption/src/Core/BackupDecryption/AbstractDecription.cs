using System.Diagnostics;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Core.BackupManifestCache.Model;

namespace calriVio.Core.BackupDecryption
{
    /// <summary>
    /// Decryptor of a backup whose records are the backup models' MBFileRecord; it also logs why a
    /// password could not be checked.
    /// </summary>
    public abstract class AbstractDecription : Service.iTunesBackup.BackupDecryption.AbstractDecription<MBFileRecord, EncryptMediaRecord>
    {
        protected void RecordVerifyFailReason(VerifyFailReason reason)
        {
            Trace.TraceWarning("Verify backup password failed: {0}, backup: {1}", reason, backupFileDir);
        }
    }

    public enum VerifyFailReason
    {
        PasswordNull,
        NotSupportVersion,
    }
}
