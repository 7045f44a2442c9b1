/*
 * Runs a backup or restore through the phone's own backup service and forwards that service's
 * progress, error and completion callbacks through this class's events. Each call creates a
 * service for the given phone, subscribes to its events, starts MobileBackup2 with an execute flag
 * that chooses backup or restore, and unsubscribes after MobileBackup2 returns, so events are
 * forwarded only until then. The service is kept in a field so that Stop can halt it. Error codes
 * -808 and -809 separate a service that failed to start from one that started but was not ready.
 */
using System;
using calriVio.Core.iPhoneConnector;
using calriVio.Utilities.ThreadOperation;

namespace calriVio.Core.BackupExecutor.Service
{
    class BackupByService : AbstractBackup, IBackupExecutor
    {
        /// <summary>
        /// Holds the service from the latest Backup or Restore call; Stop uses it, and each new
        /// call replaces it.
        /// </summary>
        MobileBackupService backupService;
        public event Action<double> Progress;
        public event Action<int, string> Error;
        public event Action<bool> Completed;

        public void Backup(IPhone iphone, string backupDir, BackupTypeEnum dataType)
        {
            _backupDir = backupDir;
            backupService = CreateMobileBackup(iphone);
            if (backupService != null)
            {
                backupService.ProgressValueEvent += backupService_ProgressValueEvent;
                backupService.ProgressErrorMessageEvent += backupService_ProgressErrorMessageEvent;
                backupService.BackUpCompleteEvent += backupService_RestoreCompleteEvent;
                if (backupService.ServiceReadyStatus)
                {
                    backupService.MobileBackup2(ExcuteEnum.EXCUTE_BACKUP, backupDir, null, true, dataType, true);
                }
                else
                {
                    // A service that is not ready raises Error with -809 but not Completed,
                    // whereas a service that fails to start raises both Error -808 and
                    // Completed(false).
                    if (Error != null)
                    {
                        Error(-809, "Start Backup Sevice Error");
                    }
                }

                backupService.ProgressValueEvent -= backupService_ProgressValueEvent;
                backupService.ProgressErrorMessageEvent -= backupService_ProgressErrorMessageEvent;
                backupService.BackUpCompleteEvent -= backupService_RestoreCompleteEvent;
            }
            else
            {
                if (Error != null) Error(-808, "Start Backup Sevice Failed");
                if (Completed != null) Completed(false);
            }
        }

        public void Restore(IPhone phone, string backupSaveFolderPath, string backupFolderName)
        {
            // Restores every data type with an empty password.
            Restore(phone, backupSaveFolderPath, backupFolderName, "", BackupTypeEnum.ALL);
        }

        public void Restore(IPhone iphone, string backupSaveFolderPath, string backupFolderName, string password,BackupTypeEnum dataType)
        {
            _backupDir = backupSaveFolderPath;
            backupService = CreateMobileBackup(iphone);
            if (backupService != null)
            {
                backupService.ProgressValueEvent += backupService_ProgressValueEvent;
                backupService.ProgressErrorMessageEvent += backupService_ProgressErrorMessageEvent;
                backupService.RestoreCompleteEvent += backupService_RestoreCompleteEvent;
                if (backupService.ServiceReadyStatus)
                {
                    // The password is set before MobileBackup2 runs the restore.
                    backupService.BackupPassword = password;
                    backupService.MobileBackup2(ExcuteEnum.EXCUTE_RESTORE, backupSaveFolderPath, backupFolderName, true, dataType, true);
                }
                else
                {
                    if (Error != null)
                    {
                        Error(-809, "Start Backup Sevice Error");
                    }
                }

                backupService.ProgressValueEvent -= backupService_ProgressValueEvent;
                backupService.ProgressErrorMessageEvent -= backupService_ProgressErrorMessageEvent;
                backupService.RestoreCompleteEvent -= backupService_RestoreCompleteEvent;
            }
            else
            {
                if (Error != null) Error(-808, "Start Backup Sevice Failed");
                if (Completed != null) Completed(false);
            }
        }

        /// <summary>
        /// Used for completion by both Backup and Restore; it passes the service's flag on to
        /// Completed unchanged.
        /// </summary>
        void backupService_RestoreCompleteEvent(bool complete)
        {
            if (Completed != null)
            {
                Completed(complete);
            }
        }

        /// <summary>
        /// Forwards the service's error code and text unchanged, alongside this class's own -808
        /// and -809.
        /// </summary>
        void backupService_ProgressErrorMessageEvent(int errcode, string errDescription)
        {
            if (Error != null)
            {
                Error(errcode, errDescription);
            }
        }

        void backupService_ProgressValueEvent(double provalue)
        {
            if (Progress != null)
            {
                Progress(provalue);
            }
        }

        /// <summary>
        /// Starts the service immediately and returns null when BackupServiceStatus is false
        /// afterwards, which both callers report as error -808.
        /// </summary>
        internal MobileBackupService CreateMobileBackup(IPhone iphone)
        {
            var backupService = new MobileBackupService(iphone);
            backupService.StartBackupService();
            if (backupService.BackupServiceStatus)
                return backupService;
            return null;
        }

        /// <summary>
        /// Acts only when the handle reports a skip; if IsSkip is false, nothing happens.
        /// </summary>
        public void Stop(ThreadHandle handle)
        {
            if (handle.IsSkip)
            {
                if (backupService != null)
                {
                    backupService.StopBackupService();
                }
            }
        }
    }
}
