/*
 * One way of running a device backup or restore (the device's backup service, or an outside
 * program), as BackupOrRestoreDevice drives it: progress from 0 to 1, errors as a code and a
 * message, and the end as its result.
 */
using System;
using calriVio.Core.iPhoneConnector;
using calriVio.Utilities.ThreadOperation;

namespace calriVio.Service.BackupExecutor
{
    interface IBackupExecutor
    {
        event Action<double> Progress;

        event Action<int, string> Error;

        event Action<bool> Completed;

        void Backup(IPhone iphone, string backupDir, BackupTypeEnum dataType);

        void Restore(IPhone phone, string backupSaveFolderPath, string backupFolderName);

        void Restore(IPhone iphone, string backupSaveFolderPath, string backupFolderName, string password, BackupTypeEnum dataType);

        void Stop(ThreadHandle handle);

        void Pause();
    }
}
