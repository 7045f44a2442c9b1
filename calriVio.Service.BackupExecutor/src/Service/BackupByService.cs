/*
 * Adapts MobileBackupService to IBackupExecutor. Each Backup or Restore call creates and starts a
 * new service and attaches handlers that forward its progress, errors and completion to this
 * class's events. It then calls MobileBackup2 and detaches those handlers once that returns. If
 * the service cannot be started, error -808 and a failed Completed are raised; if it started but
 * is not ready, only error -809 is raised.
 */
using System;
using calriVio.Core.iTunesSupport;
using calriVio.Core.iPhoneConnector;
using calriVio.Utilities.Log;
using calriVio.Service.BackupExecutor.Enum;

namespace calriVio.Service.BackupExecutor.Service
{
    class BackupByService : AbstractBackup, IBackupExecutor
    {
        public event Action<double> Progress;

        public event Action<int, string> Error;

        public event Action<bool> Completed;

        /// <summary>
        /// Stores the service in backupService so that Stop can end it while the backup is running.
        /// </summary>
        public void Backup(IPhone iphone, string backupDir, BackupTypeEnum dataType)
        {
            _backupDir = backupDir;
            this.backupService = CreateMobileBackup(iphone);
            if (backupService != null)
            {
                backupService.ProgressValueEvent += BackupService_ProgressValueEvent;
                backupService.ProgressErrorMessageEvent += BackupService_ProgressErrorMessageEvent;
                backupService.BackUpCompleteEvent += BackupService_RestoreCompleteEvent;
                if (backupService.ServiceReadyStatus)
                {
                    // Only events raised before MobileBackup2 returns are forwarded, because the
                    // handlers are detached immediately afterwards.
                    backupService.MobileBackup2(ExcuteEnum.EXCUTE_BACKUP, backupDir, null, true, dataType, true);
                }
                else
                {
                    // No Completed is raised here; the owner's Service_Error handler raises a
                    // failed Completed for this code.
                    this.Error?.Invoke(-809, "Start Backup Sevice Error");
                }
                backupService.ProgressValueEvent -= BackupService_ProgressValueEvent;
                backupService.ProgressErrorMessageEvent -= BackupService_ProgressErrorMessageEvent;
                // This detaches the BackUpCompleteEvent handler that the backup attached above,
                // so no handler stays attached to this service object.
                backupService.BackUpCompleteEvent -= BackupService_RestoreCompleteEvent;
            }
            else
            {
                this.Error?.Invoke(-808, "Start Backup Sevice Failed");
                this.Completed?.Invoke(false);
            }
        }

        public void Restore(IPhone phone, string backupSaveFolderPath, string backupFolderName)
        {
            this.Restore(phone, backupSaveFolderPath, backupFolderName, "", BackupTypeEnum.ALL);
        }

        /// <summary>
        /// Follows the same steps as Backup, but listens to RestoreCompleteEvent and sets the
        /// password before running.
        /// </summary>
        public void Restore(IPhone iphone, string backupSaveFolderPath, string backupFolderName, string password, BackupTypeEnum dataType)
        {
            _backupDir = backupSaveFolderPath;
            this.backupService = CreateMobileBackup(iphone);
            if (backupService != null)
            {
                backupService.ProgressValueEvent += BackupService_ProgressValueEvent;
                backupService.ProgressErrorMessageEvent += BackupService_ProgressErrorMessageEvent;
                backupService.RestoreCompleteEvent += BackupService_RestoreCompleteEvent;
                if (backupService.ServiceReadyStatus)
                {
                    // Set on the service before MobileBackup2 runs; an empty string is passed when
                    // no password was given.
                    backupService.BackupPassword = password;
                    backupService.MobileBackup2(ExcuteEnum.EXCUTE_RESTORE, backupSaveFolderPath, backupFolderName, true, dataType, true);
                }
                else
                {
                    this.Error?.Invoke(-809, "Start Backup Sevice Error");
                }
                backupService.ProgressValueEvent -= BackupService_ProgressValueEvent;
                backupService.ProgressErrorMessageEvent -= BackupService_ProgressErrorMessageEvent;
                backupService.RestoreCompleteEvent -= BackupService_RestoreCompleteEvent;
            }
            else
            {
                this.Error?.Invoke(-808, "Start Backup Sevice Failed");
                this.Completed?.Invoke(false);
            }

        }

        /// <summary>
        /// Handles both the backup and the restore completion events of the service.
        /// </summary>
        private void BackupService_RestoreCompleteEvent(bool complete)
        {
            this.Completed?.Invoke(complete);
        }

        private void BackupService_ProgressErrorMessageEvent(int errcode, string errDescription)
        {
            this.Error?.Invoke(errcode, errDescription);
        }

        private void BackupService_ProgressValueEvent(double provalue)
        {
            this.Progress?.Invoke(provalue);
        }

        /// <summary>
        /// Returns null when the service reports that it did not start, which callers treat as
        /// error -808.
        /// </summary>
        internal MobileBackupService CreateMobileBackup(IPhone iphone)
        {
            var info = new MobileBackupService(iphone);
            info.StartBackupService();
            if (info.BackupServiceStatus)
            {
                return info;
            }
            return null;
        }

        MobileBackupService backupService;

        /// <summary>
        /// Stops the service only when the handle reports a skip; nothing happens before a backup
        /// or restore has created the service.
        /// </summary>
        public void Stop(calriVio.Utilities.ThreadOperation.ThreadHandle handle)
        {
            if (handle.IsSkip)
            {
                this.backupService?.StopBackupService();
            }
        }

        public void Pause()
        {
        }
    }
}
