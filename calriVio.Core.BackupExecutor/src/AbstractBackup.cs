/*
 * Declares an abstract base that holds a backup directory path and two media hooks, which do
 * nothing unless a subclass overrides them.
 */
using calriVio.Core.BackupExecutor.Service;
using calriVio.Core.iPhoneConnector;

namespace calriVio.Core.BackupExecutor
{
    abstract class AbstractBackup
    {
        protected string _backupDir;

        protected AbstractBackup()
        {
        }

        protected virtual void BackupMeida()
        {
        }

        protected virtual void RestoreMeida()
        {
        }
    }
}
