/*
 * Runs backup and restore through an outside backup program rather than the device's backup
 * service. No such program is shipped with this code base, so each run reports that it could
 * not start (-808, as when the backup service can't start) and ends unsuccessfully.
 */
using System;
using calriVio.Core.iPhoneConnector;
using calriVio.Utilities.ThreadOperation;

namespace calriVio.Service.BackupExecutor.Exe
{
    class BackupByEXE : AbstractBackup, IBackupExecutor
    {
        public event Action<double> Progress;

        public event Action<int, string> Error;

        public event Action<bool> Completed;

        public void Backup(IPhone iphone, string backupDir, BackupTypeEnum dataType)
        {
            _backupDir = backupDir;
            NoProgram();
        }

        public void Restore(IPhone phone, string backupSaveFolderPath, string backupFolderName)
        {
            Restore(phone, backupSaveFolderPath, backupFolderName, "", BackupTypeEnum.ALL);
        }

        public void Restore(IPhone iphone, string backupSaveFolderPath, string backupFolderName, string password, BackupTypeEnum dataType)
        {
            _backupDir = backupSaveFolderPath;
            NoProgram();
        }

        public void Stop(ThreadHandle handle)
        {
        }

        public void Pause()
        {
        }

        private void NoProgram()
        {
            Error?.Invoke(-808, "No backup program");
            Completed?.Invoke(false);
        }
    }
}
